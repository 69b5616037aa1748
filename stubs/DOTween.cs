// Stand-in for the DOTween asset: tweens move a value over the engine's frames.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum Ease { Linear }
    public enum LoopType { Restart, Yoyo }

    public class Tweener
    {
        internal object target;
        internal Func<float[]> get;
        internal Action<float[]> set;
        internal float[] end, from, to;
        internal float duration, delay, elapsed;
        internal int loops = 1;
        internal bool killed;
        bool relative, started;
        LoopType loopType;
        AnimationCurve curve;
        Action onComplete;
        GameObject link;

        public Tweener SetDelay(float seconds) { delay = seconds; return this; }
        public Tweener SetLoops(int count, LoopType type) { loops = count; loopType = type; return this; }
        public Tweener SetUpdate(bool isIndependentUpdate) { return this; } // no time scale here
        public Tweener SetRelative(bool isRelative) { relative = isRelative; return this; }
        public Tweener OnComplete(Action action) { onComplete = action; return this; }
        public Tweener SetEase(Ease type) { curve = null; return this; }
        public Tweener SetEase(AnimationCurve animationCurve) { curve = animationCurve; return this; }
        public Tweener SetLink(GameObject gameObject) { link = gameObject; return this; }
        public void Kill() { killed = true; }

        internal void Step(float dt)
        {
            if (target is UnityEngine.Object o && !o || link is GameObject g && !g) { killed = true; return; }
            delay -= dt;
            if (delay > 0) return;
            dt = Math.Min(dt, -delay);
            delay = 0;
            if (!started && get != null)
            {
                from = get();
                to = relative ? from.Zip(end, (a, b) => a + b).ToArray() : end;
            }
            started = true;
            elapsed += dt;
            float t = duration <= 0 ? 1 : Math.Min(1, elapsed / duration);
            // With no curve the progress is linear, and that is also the case by default.
            // DOTween's default ease is OutQuad, so a tween without SetEase moves differently
            // here.
            float k = curve != null ? curve.Evaluate(t) : t;
            if (set != null) set(from.Zip(to, (a, b) => a + (b - a) * k).ToArray());
            if (t < 1) return;
            if (loops < 0 || --loops > 0)
            {
                elapsed = 0;
                if (loopType == LoopType.Yoyo) { float[] swap = from; from = to; to = swap; }
                return;
            }
            killed = true;
            if (onComplete != null) onComplete();
        }
    }

    public static class DOTween
    {
        internal static List<Tweener> tweens = new List<Tweener>();

        public static int Kill(object target, bool complete = false)
        {
            int count = 0;
            foreach (Tweener t in tweens.Where(t => t.target == target && !t.killed).ToArray())
            {
                if (complete) { t.loops = 1; t.delay = 0; t.Step(t.duration + 1); }
                t.killed = true;
                count++;
            }
            return count;
        }

        internal static void Update(float dt)
        {
            foreach (Tweener t in tweens.ToArray())
                if (!t.killed) t.Step(dt);
            tweens.RemoveAll(t => t.killed);
        }

        internal static Tweener To(object target, Func<float[]> get, Action<float[]> set, float[] end, float duration)
        {
            var t = new Tweener { target = target, get = get, set = set, end = end, duration = duration };
            tweens.Add(t);
            return t;
        }
    }

    public static class DOVirtual
    {
        public static Tweener DelayedCall(float delay, Action callback, bool ignoreTimeScale = true)
        {
            return DOTween.To(null, null, null, null, 0).SetDelay(delay).OnComplete(callback);
        }
    }

    public static class ShortcutExtensions
    {
        static float[] F(Vector3 v) { return new[] { v.x, v.y, v.z }; }
        static Vector3 V(float[] f) { return new Vector3(f[0], f[1], f[2]); }
        static float[] F(Color c) { return new[] { c.r, c.g, c.b, c.a }; }
        static Color C(float[] f) { return new Color(f[0], f[1], f[2], f[3]); }

        public static Tweener DOAnchorPos3D(this RectTransform t, Vector3 endValue, float duration)
        {
            return DOTween.To(t, () => F(t.anchoredPosition3D), f => t.anchoredPosition3D = V(f), F(endValue), duration);
        }
        public static Tweener DOSizeDelta(this RectTransform t, Vector2 endValue, float duration)
        {
            return DOTween.To(t, () => F(t.sizeDelta), f => t.sizeDelta = V(f), F(endValue), duration);
        }
        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration)
        {
            return DOTween.To(t, () => F(t.localPosition), f => t.localPosition = V(f), F(endValue), duration);
        }
        public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration)
        {
            // Each Euler angle moves on its own from the wrapped start value, so going from 350 to
            // 10 sweeps back through 180. DOTween's default RotateMode.Fast takes the shortest
            // way, 20 degrees.
            return DOTween.To(t, () => F(t.localEulerAngles), f => t.localEulerAngles = V(f), F(endValue), duration);
        }
        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration)
        {
            return DOTween.To(t, () => F(t.localScale), f => t.localScale = V(f), F(endValue), duration);
        }
        public static Tweener DOColor(this Graphic g, Color endValue, float duration)
        {
            return DOTween.To(g, () => F(g.color), f => g.color = C(f), F(endValue), duration);
        }
        public static Tweener DOColor(this SpriteRenderer s, Color endValue, float duration)
        {
            return DOTween.To(s, () => F(s.color), f => s.color = C(f), F(endValue), duration);
        }
        public static int DOKill(this Component target, bool complete = false)
        {
            return DOTween.Kill(target, complete);
        }
    }
}
