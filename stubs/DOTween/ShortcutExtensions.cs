// Stand-in for DOTween's shortcuts (DG.Tweening.ShortcutExtensions): moves, rotations, scales,
// paths, shakes and fades of engine objects, built on the tweens of DOTween.cs.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        static TweenerCore<Vector3> V3(object target, DOGetter<Vector3> get, DOSetter<Vector3> set, Vector3 end, float duration)
        {
            return new TweenerCore<Vector3>(target, get, set, end, duration, Vector3.LerpUnclamped, (a, b) => a + b);
        }

        static TweenerCore<float> F(object target, DOGetter<float> get, DOSetter<float> set, float end, float duration)
        {
            return new TweenerCore<float>(target, get, set, end, duration, (a, b, t) => a + (b - a) * t, (a, b) => a + b);
        }

        /// <summary>
        /// snapping is ignored by every move shortcut in this stub, so values are never rounded;
        /// DOTween rounds them to whole numbers when snapping is true.
        /// </summary>
        public static TweenerCore<Vector3> DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return V3(target, () => target.position, v => target.position = v, endValue, duration);
        }
        public static TweenerCore<float> DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return F(target, () => target.position.x, v => target.position = new Vector3(v, target.position.y, target.position.z), endValue, duration);
        }
        public static TweenerCore<float> DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return F(target, () => target.position.y, v => target.position = new Vector3(target.position.x, v, target.position.z), endValue, duration);
        }
        public static TweenerCore<Vector3> DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return V3(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);
        }
        public static TweenerCore<float> DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return F(target, () => target.localPosition.x, v => target.localPosition = new Vector3(v, target.localPosition.y, target.localPosition.z), endValue, duration);
        }
        public static TweenerCore<float> DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return F(target, () => target.localPosition.y, v => target.localPosition = new Vector3(target.localPosition.x, v, target.localPosition.z), endValue, duration);
        }

        public static TweenerCore<Vector3> DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return V3(target, () => target.localScale, v => target.localScale = v, endValue, duration);
        }
        public static TweenerCore<float> DOScaleY(this Transform target, float endValue, float duration)
        {
            return F(target, () => target.localScale.y, v => target.localScale = new Vector3(target.localScale.x, v, target.localScale.z), endValue, duration);
        }

        /// <summary>
        /// Every mode other than Fast interpolates Euler angles here, so WorldAxisAdd and
        /// LocalAxisAdd set the angles rather than adding a rotation around world or local axes as
        /// DOTween does.
        /// </summary>
        static TweenerCore<Vector3> Rotate(Transform target, bool local, Vector3 endValue, float duration, RotateMode mode)
        {
            DOGetter<Quaternion> get = () => local ? target.localRotation : target.rotation;
            DOSetter<Quaternion> set = q => { if (local) target.localRotation = q; else target.rotation = q; };
            Quaternion start = Quaternion.identity;
            Vector3 startEuler = Vector3.zero;
            return V3(target, () => { start = get(); startEuler = start.eulerAngles; return startEuler; }, euler => { }, endValue, duration)
                .WithApply((from, to, t) =>
                {
                    if (mode == RotateMode.Fast) set(Quaternion.Slerp(start, Quaternion.Euler(to), t));
                    else set(Quaternion.Euler(Vector3.LerpUnclamped(from, to, t)));
                });
        }
        public static TweenerCore<Vector3> DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Rotate(target, false, endValue, duration, mode);
        }
        public static TweenerCore<Vector3> DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Rotate(target, true, endValue, duration, mode);
        }

        static TweenerCore<Vector3> Path(Transform target, bool local, Vector3[] path, float duration, PathType pathType)
        {
            Vector3[] points = null;
            return V3(target, () => local ? target.localPosition : target.position, v => { if (local) target.localPosition = v; else target.position = v; }, path[path.Length - 1], duration)
                .WithLerp((from, to, t) =>
                {
                    if (points == null) { points = new Vector3[path.Length + 1]; points[0] = from; Array.Copy(path, 0, points, 1, path.Length); }
                    return PathPoint(points, t, pathType);
                });
        }

        /// <summary>The point at t (0..1) along the waypoints, in equal parts per segment.</summary>
        static Vector3 PathPoint(Vector3[] p, float t, PathType type)
        {
            int segments = p.Length - 1;
            if (segments <= 0) return p[0];
            float scaled = Mathf.Clamp01(t) * segments;
            int i = Math.Min((int)scaled, segments - 1);
            float u = scaled - i;
            if (type == PathType.Linear) return Vector3.LerpUnclamped(p[i], p[i + 1], u);
            Vector3 p0 = p[Math.Max(i - 1, 0)], p1 = p[i], p2 = p[i + 1], p3 = p[Math.Min(i + 2, segments)];
            return 0.5f * (2f * p1 + (p2 - p0) * u + (2f * p0 - 5f * p1 + 4f * p2 - p3) * (u * u) + (3f * p1 - p0 - 3f * p2 + p3) * (u * u * u));
        }

        /// <summary>
        /// pathMode and resolution are ignored in this stub, and each segment gets an equal share
        /// of the time, whereas DOTween moves at a steady speed along the path's length.
        /// </summary>
        public static TweenerCore<Vector3> DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10)
        {
            return Path(target, false, path, duration, pathType);
        }
        public static TweenerCore<Vector3> DOLocalPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10)
        {
            return Path(target, true, path, duration, pathType);
        }

        /// <summary>Shakes around the start value, weaker to the end, and ends where it started.</summary>
        static TweenerCore<Vector3> Shake(Transform target, DOGetter<Vector3> get, DOSetter<Vector3> set, float duration, float strength, int vibrato, float randomness)
        {
            Vector3[] offsets = new Vector3[Math.Max(vibrato, 1)];
            for (int i = 0; i < offsets.Length; i++)
            {
                float angle = UnityEngine.Random.Range(-randomness, randomness) * Mathf.PI / 180f + i * Mathf.PI;
                offsets[i] = new Vector3(Mathf.Cos(angle), Mathf.Sin(angle), Mathf.Sin(angle * 0.5f)) * strength;
            }
            TweenerCore<Vector3> shake = V3(target, get, set, Vector3.zero, duration).WithLerp((from, to, t) =>
            {
                if (t >= 1f) return from;
                float scaled = t * offsets.Length;
                int i = Math.Min((int)scaled, offsets.Length - 1);
                return from + offsets[i] * ((float)Math.Sin((scaled - i) * Math.PI) * (1f - t));
            });
            shake.ease = Ease.Linear;
            return shake;
        }

        /// <summary>
        /// fadeOut is ignored and the shake always weakens toward the end; in DOTween a false
        /// fadeOut keeps the shake at full strength until it finishes.
        /// </summary>
        public static TweenerCore<Vector3> DOShakeScale(this Transform target, float duration, float strength = 1f, int vibrato = 10, float randomness = 90f, bool fadeOut = true)
        {
            return Shake(target, () => target.localScale, v => target.localScale = v, duration, strength, vibrato, randomness);
        }
        public static TweenerCore<Vector3> DOShakeRotation(this Transform target, float duration, float strength = 90f, int vibrato = 10, float randomness = 90f, bool fadeOut = true)
        {
            return Shake(target, () => target.localEulerAngles, v => target.localEulerAngles = v, duration, strength, vibrato, randomness);
        }

        public static TweenerCore<float> DOFade(this Graphic target, float endValue, float duration)
        {
            return F(target, () => target.color.a, a => target.color = new Color(target.color.r, target.color.g, target.color.b, a), endValue, duration);
        }
        public static TweenerCore<float> DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return F(target, () => target.alpha, a => target.alpha = a, endValue, duration);
        }
        public static TweenerCore<float> DOFloat(this Material target, float endValue, string property, float duration)
        {
            return F(target, () => target.GetFloat(property), v => target.SetFloat(property, v), endValue, duration);
        }

        public static int DOKill(this Component target, bool complete = false) { return DOTween.Kill(target, complete); }
    }
}
