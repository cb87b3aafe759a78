// Stand-in for DOTween (DG.Tweening): a small working replacement of the tween calls that the game
// makes. Tweens and sequences really run on the engine stand-in's frames. Not DOTween itself.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening.Core;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum LoopType { Restart, Yoyo }

    public enum LogBehaviour { Default, Verbose, ErrorsOnly }

    public abstract class Tween
    {
        internal TweenCallback onPlay, onComplete;
        internal int loops = 1;
        internal LoopType loopType;
        internal bool relative, started, completed;
        internal float elapsed, lastPosition = -1;

        internal abstract float OneLoop { get; }
        internal float FullDuration => loops < 0 ? float.PositiveInfinity : OneLoop * loops;

        internal abstract void Begin();
        internal abstract void Render(float time);

        public float Duration(bool includeLoops = true) => includeLoops ? FullDuration : OneLoop;

        /// <summary>
        /// Shows the tween at a position counted over all its loops: it starts on the first call,
        /// and completes once, at its end.
        /// </summary>
        internal void Goto(float position)
        {
            lastPosition = position;
            if (!started)
            {
                started = true;
                Begin();
                Fire(onPlay);
            }
            int loop = loops - 1;
            float local = OneLoop;
            if (position < FullDuration && OneLoop > 0)
            {
                loop = (int)(position / OneLoop);
                local = position - loop * OneLoop;
            }
            Render(loopType == LoopType.Yoyo && loop % 2 == 1 ? OneLoop - local : local);
            if (position >= FullDuration && !completed)
            {
                completed = true;
                Fire(onComplete);
            }
        }

        static void Fire(TweenCallback callback)
        {
            try { callback?.Invoke(); }
            catch (Exception e) { UnityEngine.Debug.Log(e); }
        }
    }

    /// <summary>
    /// Moves one value from where it is when the tween starts to its end value.
    /// </summary>
    public class Tweener : Tween
    {
        readonly DOGetter<Vector3> getter;
        readonly DOSetter<Vector3> setter;
        readonly float duration;
        Vector3 start, end;

        internal Tweener(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            this.getter = getter;
            this.setter = setter;
            this.duration = duration;
            end = endValue;
        }

        internal override float OneLoop => duration;

        internal override void Begin()
        {
            start = getter();
            if (relative) end = start + end;
        }

        internal override void Render(float time)
        {
            setter(Vector3.LerpUnclamped(start, end, duration > 0 ? time / duration : 1));
        }
    }

    /// <summary>
    /// Lays tweens, intervals and callbacks on one timeline.
    /// </summary>
    public sealed class Sequence : Tween
    {
        readonly List<(float at, Tween tween)> items = new List<(float, Tween)>();
        float duration, lastStart;

        internal override float OneLoop => duration;

        internal override void Begin() { }

        internal override void Render(float time)
        {
            foreach (var (at, tween) in items)
            {
                float position = Math.Clamp(time - at, 0, tween.FullDuration);
                if ((time >= at || tween.started) && position != tween.lastPosition)
                    tween.Goto(position);
            }
        }

        public Sequence Append(Tween t) => Add(duration, t);
        public Sequence Join(Tween t) => Add(lastStart, t);
        public Sequence Insert(float atPosition, Tween t) => Add(atPosition, t);

        public Sequence AppendInterval(float interval)
        {
            duration += interval;
            return this;
        }

        /// <summary>
        /// A callback is an empty sequence whose completion calls it.
        /// </summary>
        public Sequence AppendCallback(TweenCallback callback) => Add(duration, new Sequence { onComplete = callback });

        Sequence Add(float at, Tween t)
        {
            DOTween.running.Remove(t);
            items.Add((at, t));
            lastStart = at;
            duration = Math.Max(duration, at + t.FullDuration);
            return this;
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> running = new List<Tween>();
        static TweenUpdater updater;

        /// <summary>
        /// Init ignores its arguments and does nothing here, whereas DOTween's Init applies these
        /// settings and sets up its engine.
        /// </summary>
        public static void Init(bool? recycleAllByDefault = null, bool? useSafeMode = null, LogBehaviour? logBehaviour = null)
        {
        }

        /// <summary>
        /// Only Vector3 getters and setters are accepted here, whereas DOTween's To has overloads
        /// for floats, colours and other value types.
        /// </summary>
        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return Run(new Tweener(getter, setter, endValue, duration));
        }

        public static DG.Tweening.Sequence Sequence() => Run(new DG.Tweening.Sequence());

        /// <summary>
        /// This stub takes no complete argument and returns nothing, whereas DOTween's KillAll
        /// returns how many tweens it killed.
        /// </summary>
        public static void KillAll() => running.Clear();

        /// <summary>
        /// A new tween starts on the update after it is made, so what is chained onto it counts.
        /// </summary>
        static T Run<T>(T tween) where T : Tween
        {
            if (updater == null)
            {
                updater = new GameObject("[DOTween]").AddComponent<TweenUpdater>();
                UnityEngine.Object.DontDestroyOnLoad(updater);
            }
            running.Add(tween);
            return tween;
        }

        internal static void Update(float deltaTime)
        {
            foreach (var tween in running.ToList())
            {
                tween.elapsed += deltaTime;
                tween.Goto(Math.Min(tween.elapsed, tween.FullDuration));
                if (tween.completed) running.Remove(tween);
            }
        }
    }

    class TweenUpdater : MonoBehaviour
    {
        void Update() => DOTween.Update(Time.deltaTime);
    }

    public static class TweenSettingsExtensions
    {
        public static T SetRelative<T>(this T t) where T : Tween
        {
            t.relative = true;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }

        public static T OnPlay<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onPlay = action;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        /// <summary>
        /// Play returns the tween unchanged here, because every tween already runs from the update
        /// after it is made; in DOTween, Play starts or resumes a paused tween.
        /// </summary>
        public static T Play<T>(this T t) where T : Tween => t;
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// Fades an Image's or a Text's alpha.
        /// </summary>
        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return DOTween.To(() => new Vector3(target.color.a, 0, 0), v =>
            {
                var color = target.color;
                color.a = v.x;
                target.color = color;
            }, new Vector3(endValue, 0, 0), duration);
        }

        /// <summary>
        /// Fades a source's volume.
        /// </summary>
        public static Tweener DOFade(this AudioSource target, float endValue, float duration)
        {
            return DOTween.To(() => new Vector3(target.volume, 0, 0), v => target.volume = v.x, new Vector3(endValue, 0, 0), duration);
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.To(() => target.position, v => target.position = v, endValue, duration);
        }

        public static Tweener DOMoveX(this Transform target, float endValue, float duration)
        {
            return DOTween.To(() => target.position, v => target.position = new Vector3(v.x, target.position.y, target.position.z), new Vector3(endValue, 0, 0), duration);
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        {
            return DOTween.To(() => target.position, v => target.position = new Vector3(target.position.x, v.y, target.position.z), new Vector3(0, endValue, 0), duration);
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.To(() => target.eulerAngles, v => target.eulerAngles = v, endValue, duration);
        }

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            return DOTween.To(() => target.localScale, v => target.localScale = new Vector3(target.localScale.x, v.y, target.localScale.z), new Vector3(0, endValue, 0), duration);
        }
    }
}
