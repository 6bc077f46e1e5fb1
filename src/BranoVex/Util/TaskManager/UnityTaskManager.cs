/*
 * Schedules delayed and repeating callbacks on this MonoBehaviour's per-frame Update and tracks
 * coroutine-driven loads. AddTask and AddRepetableTask queue a task in addedTasks under a lock.
 * Update moves queued tasks into tasks, turning each stored delay into an absolute due time. It
 * then runs every due task that is not cancelled and drops those that are finished or cancelled. A
 * repeating task reschedules itself while its function returns true; ExecuteAsyncOperation and
 * LoadWWW start coroutines that report progress or the finished download.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace BranoVex.Util.TaskManager
{
    /// <summary>
    /// Runs tasks on Unity's Update, so on the main thread. Tasks may be added from any thread;
    /// the delay counts from the first frame that sees the task.
    /// </summary>
    public class UnityTaskManager : MonoBehaviour, IUnityTaskManager
    {
        readonly List<Task> addedTasks = new List<Task>();
        readonly List<Task> tasks = new List<Task>();

        public RepeatableTask AddRepetableTask(Func<bool> taskFunction, long delayInMillis, bool runInstantly = false)
        {
            var task = new RepeatableTask(taskFunction, delayInMillis);
            // With runInstantly, the first run is due in the first Update that sees the task;
            // later runs still wait delayInMillis.
            Add(task, runInstantly ? 0 : delayInMillis);
            return task;
        }

        public SingleTask AddTask(Action taskFunction, long delayInMillis = 0)
        {
            var task = new SingleTask(taskFunction, delayInMillis);
            Add(task, delayInMillis);
            return task;
        }

        void Add(Task task, long firstDelayInMillis)
        {
            // Time can only be read on the main thread: DueTime holds the first delay until Update.
            task.DueTime = firstDelayInMillis / 1000f;
            lock (addedTasks)
            {
                addedTasks.Add(task);
            }
        }

        void Update()
        {
            var now = UnityEngine.Time.realtimeSinceStartup;
            lock (addedTasks)
            {
                foreach (var task in addedTasks)
                {
                    // Adds the frame time to the relative delay: a 1500 ms task first seen at now
                    // = 10.0 s becomes due at 11.5 s.
                    task.DueTime += now;
                }
                tasks.AddRange(addedTasks);
                addedTasks.Clear();
            }
            foreach (var task in tasks.ToArray())
            {
                if (!task.IsCancelled && task.DueTime <= now)
                {
                    if (task.Run())
                    {
                        // The next run counts from this frame's now, not from the previous due
                        // time, so a late frame pushes every later run back.
                        task.DueTime = now + task.DelayInMillis / 1000f;
                    }
                    else
                    {
                        task.IsDone = true;
                    }
                }
            }
            tasks.RemoveAll(task => task.IsCancelled || task.IsDone);
        }

        public LoadingStatus ExecuteAsyncOperation(string operationName, AsyncOperation asyncOperation, Action<AsyncOperation> completeCallback = null)
        {
            var loadingStatus = new LoadingStatus(operationName);
            StartCoroutine(TrackAsyncOperation(loadingStatus, asyncOperation, completeCallback));
            return loadingStatus;
        }

        IEnumerator TrackAsyncOperation(LoadingStatus loadingStatus, AsyncOperation asyncOperation, Action<AsyncOperation> completeCallback)
        {
            while (!asyncOperation.isDone)
            {
                loadingStatus.Progress = asyncOperation.progress;
                yield return null;
            }
            // Sets the completed progress before the callback runs, so the callback sees the
            // status as finished.
            loadingStatus.Progress = LoadingStatus.COMPLETED_PROGRESS;
            if (completeCallback != null)
            {
                completeCallback(asyncOperation);
            }
        }

        public void LoadWWW(string url, Action<WWW> onCompleteCallback)
        {
            StartCoroutine(LoadWWWRoutine(url, onCompleteCallback));
        }

        IEnumerator LoadWWWRoutine(string url, Action<WWW> onCompleteCallback)
        {
            var www = new WWW(url);
            yield return www;
            onCompleteCallback(www);
        }
    }
}
