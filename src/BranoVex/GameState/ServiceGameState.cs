/*
 * Tracks the current game state and switches the top-level UI to match it. Initialize sets
 * OFFLINE. Each EventReceivedGameStateUpdatedPacket then records the previous state, stores the
 * new one, opens the login, table or lobby view through the GUI service, and rebroadcasts the
 * change as EventGameStateUpdated. Views are opened through the loading view, which is handed the
 * LoadingStatus of the target view.
 */
using CmnTools.Suice;
using UnityEngine;

using BranoVex.EventDispatcher;
using BranoVex.GameState.Event;
using BranoVex.Interface;
using BranoVex.State;
using BranoVex.CommonInterface;
using BranoVex.Interface.Common.Login;
using BranoVex.Interface.Common.Lobby;
using BranoVex.Util;

using GameStateInterface = BranoVex.State.GameState;
using BranoVex.Interface.Common.GameTable;

namespace BranoVex.GameState {
	[Singleton]
	public class ServiceGameState : InitializeDependency, IServiceGameState
	{
		public GameStateInterface GameState { get; private set;  }
		
		private readonly IGuiService guiService;
        private readonly GlobalEventDispatcher eventDispatcher;

        [Inject]
		public ServiceGameState(GlobalEventDispatcher eventDispatcher, IGuiService guiService)
		{			
			this.guiService = guiService;
            this.eventDispatcher = eventDispatcher;
		}
        
		public void Initialize() {
			this.GameState = BranoVex.State.GameState.OFFLINE;
		}

        [EventListener]
        private void OnGameStateUpdated(EventReceivedGameStateUpdatedPacket evt)
        {
            // The previous state must be read before it is overwritten, and UpdateGameStateUI
            // reads this.GameState, so it must run after the assignment.
            GameStateInterface previousGameState = this.GameState;
            this.GameState = evt.NewState;
            Debug.Log("Game State Updated: " + this.GameState);
            UpdateGameStateUI();
            eventDispatcher.BroadcastEvent(new EventGameStateUpdated(){ PreviousGameState = previousGameState, GameState = evt.NewState});
        }

		private void UpdateGameStateUI()
		{
			// States other than OFFLINE, TABLE and LOBBY leave the UI and the screen sleep setting
			// unchanged.
			switch (this.GameState) {
				case GameStateInterface.OFFLINE: {
					this.TryLoadGameStateUI<ControllerCommonLogin>(showSpinnerMode:true, showLoadingAnimation:false);
					break;
				}
				case GameStateInterface.TABLE: {
						// Keeps the screen awake while at a table; entering LOBBY restores the
						// system setting.
						UnityEngine.Screen.sleepTimeout = SleepTimeout.NeverSleep;
						this.TryLoadGameStateUI<ControllerCommonGameTable>(showSpinnerMode:true, showLoadingAnimation:true);
						break;
					}
				case GameStateInterface.LOBBY: {
						UnityEngine.Screen.sleepTimeout = SleepTimeout.SystemSetting;
						this.TryLoadGameStateUI<ControllerCommonLobby>(showSpinnerMode:true, showLoadingAnimation:false);
						break;
					}
			}
		}
        
        private void TryLoadGameStateUI<T>(bool showSpinnerMode = false, bool showLoadingAnimation = false) where T : GuiViewController
		{
			Debug.Log("#transition Is Opened view: " + this.guiService.IsViewOpen<T>() + " view: " + typeof(T).FullName);
			// If the loading view is already open, it is reused and given the target view's
			// status. Otherwise the loading view is opened only when the target is not already
			// open, so nothing happens if the target is already showing.
			if (this.guiService.IsViewOpen<ControllerCommonLoading>())
			{
				this.guiService.GetController<ControllerCommonLoading>().SetLoadingStatus(this.OpenViewIfNotOpen<T>());
			}
			else if (!this.guiService.IsViewOpen<T>()) {
				this.guiService.OpenView<ControllerCommonLoading>(delegate (ControllerCommonLoading loadingInterface) {
					Debug.Log("Controller loading enabled from transition is opened view!");					
					// Spinner mode hides the loading bar.
					loadingInterface.LoadingBar = !showSpinnerMode;
					loadingInterface.SetLoadingStatus(this.OpenViewIfNotOpen<T>());
				}, true);
			}
		}

		private LoadingStatus OpenViewIfNotOpen<T>() where T : GuiViewController
		{
			var openESStatus = LoadingStatus.COMPLETED_LOADING_STATUS("ALREADY_OPENED_LOADING_STATUS");
			if (!this.guiService.IsViewOpen<T>())
			{
				openESStatus = this.guiService.OpenView<T>(null, true);
			}
			return openESStatus;
		}
	}
}
