/*
 * A view is tweened through the tween factory the GUI scene builds, and the test checks how a
 * chained child tween shares time with its parent, through a pause and a resume.
 */
using System.Collections.Generic;
using System.Linq;
using BranoVex.Animation.Tween;
using BranoVex.Data;
using BranoVex.Interface;
using UnityEngine;
using Xunit;

namespace TeenPatti.Tests.Gui
{
    public class TweenTests
    {
        [Fact]
        public void AChainedTweenRunsBesideItsParentEachAfterItsOwnDelay()
        {
            List<object> created = GuiScene.Start(typeof(GuiService));
            GuiView view = new GameObject("View", typeof(RectTransform)).AddComponent<GuiView>();
            view.Initialize(created.OfType<IMappedGameDataManager>().Single(), created.OfType<ITweenFactory>().Single());
            int completed = 0;

            // The parent moves to y 100 over 1 s after a 0.5 s delay. The child scales x to 2 in 1
            // s and back once.
            IActiveTween tween = view.Tween(1f).TweenLocalY(100f).SetStartDelay(0.5f).AddCompletionHandlerAction(() => completed++)
                .CreateChildTween(1f).TweenScaleX(2f).SetLoopPingLong().SetLoopCount(1).Start();

            Engine.Run(0.4f);
            Assert.Equal(0f, view.GetLocalPositionY());
            Engine.Run(0.6f);
            // At 1.0 s the parent is halfway (50) and the child has reached 2.
            Assert.Equal(50f, view.GetLocalPositionY(), 1);
            Assert.Equal(2f, view.transform.localScale.x, 1);
            tween.Pause();
            Engine.Run(1f);
            Assert.Equal(50f, view.GetLocalPositionY(), 1);
            tween.Resume();
            Engine.Run(0.6f);
            Assert.Equal(100f, view.GetLocalPositionY());
            Assert.Equal(1, completed);
            // The parent completed at 3.6 s, while the paused child has run only 1.6 of its 2 s.
            Assert.False(tween.IsFinished);
            Engine.Run(0.5f);
            Assert.Equal(1f, view.transform.localScale.x);
            Assert.True(tween.IsFinished);
            Assert.Empty(Engine.Exceptions);
        }
    }
}
