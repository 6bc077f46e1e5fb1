using System;
using System.Collections;
using UnityEngine;

namespace BranoVex.Util.TaskManager
{
	/// <summary>
	/// This interface defines a task manager that allows tasks to be added.
	/// Tasks will be executed as some point in the future
	/// </summary>
	public interface IUnityTaskManager
	{

		/// <summary>
		/// Adds the repetable task.
		/// </summary>
		/// <returns>The repetable task.</returns>
		/// <param name="taskFunction">Task function.</param>
		/// <param name="delayInMillis">Delay in millis.</param>
		/// <param name="runInstantly">If set to <c>true</c> run instantly.</param>
		RepeatableTask AddRepetableTask( Func<Boolean> taskFunction, long delayInMillis = 0, bool runInstantly = false );

		/// <summary>
		/// Adds the task.
		/// </summary>
		/// <returns>The task.</returns>
		/// <param name="taskFunction">Task function.</param>
		SingleTask AddTask( Action taskFunction, long delayInMillis = 0 );
		
		/// <summary>
		/// Executes an asynchronous operation, network requests, asset bundle loading, etc.
		/// </summary>
		/// <returns>Object representing the current status of the operation.</returns>
		/// <param name="operationName">A friendly name for the operation.</param>
		/// <param name="asyncOperation">The async operation (ex: network call).</param>
		LoadingStatus ExecuteAsyncOperation(String operationName, AsyncOperation asyncOperation, Action<AsyncOperation> completeCallback = null );
		
		/// <summary>
		/// Loads the www.
		/// </summary>
		/// <param name="url">URL.</param>
		/// <param name="onCompleteCallback">On complete callback.</param>
		void LoadWWW (String url, Action<WWW> onCompleteCallback );

		/// <summary>
		/// Start the specified routine.
		/// </summary>
		/// <param name="routine">Routine.</param>
		Coroutine StartCoroutine(IEnumerator routine);
	}
}
