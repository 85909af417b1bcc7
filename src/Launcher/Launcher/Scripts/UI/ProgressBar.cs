/*
 * Each frame, sets the right anchor of Fill to Progress so the bar fills that fraction of its
 * parent's width.
 */
using UnityEngine;

namespace Launcher.Launcher.Scripts.UI
{
    public sealed class ProgressBar : MonoBehaviour
    {
        public RectTransform Fill;

        [Range(0f, 1f)]
        public float Progress;

        void Update()
        {
            // With Progress 0.5, the right anchor sits at half the parent's width, and the
            // vertical anchor stays unchanged.
            Fill.anchorMax = new Vector2(Progress, Fill.anchorMax.y);
        }
    }
}
