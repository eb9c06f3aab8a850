// Replacement for the DOTween shortcuts the pause menu calls (DG.Tweening), written from those calls: each
// moves the transform over the duration, frame by frame, through the iTween replacement. Not DOTween's code.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static void DOMove(this Transform target, Vector3 endValue, float duration)
        {
            iTween.MoveTo(target.gameObject, iTween.Hash("position", endValue, "time", duration));
        }

        public static void DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            iTween.MoveTo(target.gameObject, iTween.Hash("x", endValue, "time", duration, "islocal", true));
        }

        public static void DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            iTween.MoveTo(target.gameObject, iTween.Hash("y", endValue, "time", duration, "islocal", true));
        }
    }
}
