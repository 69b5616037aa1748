/*
 * Enum of three members, marked obsolete with a message naming FreeAbilities instead.
 */
using System;

[Obsolete("请使用FreeAbilities")]
public enum Object
{
    地刺,
    弓箭,
    蜂窝,
}
