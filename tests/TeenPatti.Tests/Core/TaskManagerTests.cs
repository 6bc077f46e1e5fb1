/*
 * Drives the task manager built by TestInjector through simulated engine time. Task delays are in
 * milliseconds, and Engine.Run takes seconds. xUnit creates a new class instance per test, so each
 * test starts from a reset engine.
 */
using System.Linq;
using BranoVex.Util.TaskManager;
using UnityEngine;
using Xunit;

namespace TeenPatti.Tests.Core
{
    public class TaskManagerTests
    {
        readonly IUnityTaskManager taskManager = TestInjector.Start().OfType<IUnityTaskManager>().Single();

        [Fact]
        public void SingleTaskRunsOnceAfterItsDelayUnlessCancelled()
        {
            var runs = 0;
            taskManager.AddTask(() => runs++, 200);
            // Cancelled at once, so runs must never gain the 10.
            taskManager.AddTask(() => runs += 10, 100).Cancel();

            Engine.Run(0.15f);
            Assert.Equal(0, runs);
            Engine.Run(0.1f);
            Assert.Equal(1, runs);
            Engine.Run(1f);
            Assert.Equal(1, runs);
        }

        [Fact]
        public void RepeatableTaskRunsEveryDelayWhileItReturnsTrue()
        {
            var instant = 0;
            var delayed = 0;
            // The true flag runs it on the first step; it then runs every 100 ms until the third
            // call returns false, giving 1, 2, 3 and no more.
            taskManager.AddRepetableTask(() => ++instant < 3, 100, true);
            var cancelled = taskManager.AddRepetableTask(() => ++delayed > 0, 100);

            Engine.Step();
            Assert.Equal(1, instant);
            Assert.Equal(0, delayed);
            Engine.Run(0.15f);
            Assert.Equal(2, instant);
            Assert.Equal(1, delayed);
            cancelled.IsCancelled = true;
            Engine.Run(1f);
            Assert.Equal(3, instant);
            Assert.Equal(1, delayed);
        }
    }
}
