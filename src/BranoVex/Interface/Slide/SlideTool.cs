/*
 * Slides one GUI element a fixed distance along one axis with a tween. UpdateSettings has to run
 * before Move, since it supplies the target, distance and duration. Move then records the origin,
 * picks the end position from the direction and starts the tween, calling the optional callback
 * once it finishes.
 */
using BranoVex.Animation.Tween;
using System;

namespace BranoVex.Interface.Slide
{
    public class SlideTool
    {
        #region

        public enum Direction
        {
            LEFT,
            RIGHT,
            TOP,
            DOWN
        }

        #endregion

        private IGuiElement target;
        private float distance;
        private float time;
        private float origin;

        public SlideTool()
        {
        }

        /// <summary>
        /// Up and right add the distance to the origin, down and left subtract it: with origin 0
        /// and the default 300, LEFT ends at -300 and TOP at 300.
        /// </summary>
        private float up
        {
            get { return origin + distance; }
        }

        private float down
        {
            get { return origin - distance; }
        }

        private float left
        {
            get { return origin - distance; }
        }

        private float right
        {
            get { return origin + distance; }
        }

        public void UpdateSettings(IGuiElement target, float slideDistance = 300, float time = 0.25f)
        {
            this.time = time;
            this.target = target;
            this.distance = slideDistance;
        }

        public void Move(float origin, Direction direction, Action onComplete = null)
        {
            this.origin = origin;
            switch (direction)
            {
                case SlideTool.Direction.LEFT:
                    TweenHorizontal(left,onComplete);
                    break;
                case SlideTool.Direction.RIGHT:
                    TweenHorizontal(right, onComplete);
                    break;
                case SlideTool.Direction.TOP:
                    TweenVertical(up, onComplete);
                    break;
                case SlideTool.Direction.DOWN:
                    TweenVertical(down, onComplete);
                    break;
            }
        }

        private void TweenHorizontal(float targetPos, Action onComplete = null)
        {
            ITweenActions m_tweenActions = target.Tween(time);
            // The element is placed at the origin first, so the slide always starts there whatever
            // its current position.
            target.SetLocalPositionX(origin);
            m_tweenActions.TweenLocalX(targetPos).AddCompletionHandlerAction(() => {
                // Setting the final position again on completion leaves the element exactly at the
                // target.
                target.SetLocalPositionX(targetPos);
                if (onComplete != null) onComplete();
            });
            m_tweenActions.Start();
        }

        private void TweenVertical(float targetPos, Action onComplete = null)
        {
            ITweenActions m_tweenActions = target.Tween(time);
            target.SetLocalPositionY(origin);
            m_tweenActions.TweenLocalY(targetPos).AddCompletionHandlerAction(() =>
            {
                target.SetLocalPositionY(targetPos);
                if (onComplete != null) onComplete();
            });
            m_tweenActions.Start();
        }
    }
}
