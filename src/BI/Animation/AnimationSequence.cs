using System;
using System.Collections.Generic;
using DG.Tweening;

namespace BI.Animation
{
    /// <summary>
    /// Animations run on the sequence's target. A parallel sequence starts all its items at once;
    /// otherwise each item starts when the one before it has ended.
    /// </summary>
    public class AnimationSequence
    {
        private readonly object target;
        private readonly bool parallel;
        private readonly List<Func<float>> items = new List<Func<float>>();

        public AnimationSequence(bool parallel) : this(null, parallel)
        {
        }

        public AnimationSequence(object target, bool parallel)
        {
            this.target = target;
            this.parallel = parallel;
        }

        public void Enqueue(BaseAnimation animation)
        {
            items.Add(() => animation.Run(target));
        }

        public void Enqueue(AnimationSequence sequence)
        {
            items.Add(sequence.Play);
        }

        /// <summary>
        /// Returns the length in seconds. A sequential sequence learns an item's length only when
        /// the item starts, so it returns its first item's and starts each next one at the end.
        /// </summary>
        public float Play()
        {
            return Play(0);
        }

        private float Play(int index)
        {
            var length = 0f;
            for (var i = index; i < items.Count; i++)
            {
                length = Math.Max(length, items[i]());
                if (!parallel)
                {
                    var next = i + 1;
                    DOVirtual.DelayedCall(length, () => Play(next));
                    break;
                }
            }
            return length;
        }
    }
}
