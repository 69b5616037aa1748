/*
 * Observers register under a name, whose list is made on first use, and they stay until destroyed,
 * since nothing else removes them. A post for a name nobody registered returns at once. Otherwise
 * each remaining observer gets a Notification carrying the sender and the name, and an observer
 * with no method of that name is passed over silently. DefaultCenter is a shared instance.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Delivers a notice by SendMessage to every observer of its name; destroyed observers are dropped.
/// </summary>
public class NotificationCenter
{
    public class Notification
    {
        public Component sender;
        public string name;

        public Notification(Component sender, string name)
        {
            this.sender = sender;
            this.name = name;
        }
    }

    public static NotificationCenter DefaultCenter = new NotificationCenter();
    Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();

    public void AddObserver(Component observer, string name)
    {
        if (!observers.ContainsKey(name))
            observers[name] = new List<Component>();
        // There is no duplicate check, so an observer added twice gets each notice twice.
        observers[name].Add(observer);
    }

    public void PostNotification(Component sender, string name)
    {
        if (!observers.ContainsKey(name))
            return;
        observers[name].RemoveAll(observer => observer == null);
        foreach (Component observer in observers[name].ToArray())
            observer.SendMessage(name, new Notification(sender, name), SendMessageOptions.DontRequireReceiver);
    }
}
