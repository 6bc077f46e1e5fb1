/*
 * Singleton service that opens one generic popup for each entry it is given and supplies that
 * popup's image. For each entry it asks the GUI service to open the generic popup controller. Once
 * that callback runs, it downloads the image from a fixed base address and raises ShowPopupEvent
 * with the popup info and its texture.
 */
using System;
using System.Collections.Generic;
using CmnTools;
using CmnTools.Suice;
using BranoVex.Util.TaskManager;
using UnityEngine;


namespace BranoVex.Interface.Common.PopupGeneric
{
	[Singleton]
	public class CommonServiceGeneric : ICommonServiceGeneric
	{
		private const string PUBLIC_URL	= "http://www.popups.example/content/genericpopups/";
		
		private readonly IGuiService guiService;
		private readonly IUnityTaskManager taskManager;
		private readonly Dictionary<long , IGenericPopupInfo> popupCollection = new Dictionary<long, IGenericPopupInfo>();
		
		
		public event Action<IGenericPopupInfo, Texture> ShowPopupEvent;
		
		
		[Inject] public CommonServiceGeneric(
			IUnityTaskManager taskManager, 
			IGuiService guiService
		)
		{
			this.guiService = guiService;
			this.taskManager = taskManager;
		}
		
		private void GetPopupImage(string fileName, Action<Texture> target)
		{
			// The file name is appended directly to the base address, with no separator added.
			taskManager.LoadWWW(string.Format("{0}{1}", PUBLIC_URL, fileName), www =>
			{
				// An empty response is logged as an error, and the popup's event is never raised.
				if(www.size > 0)
				{
					target(www.texture);
				}
				else
				{
					Debug.LogError("Failed to load Generic Image: " + www.error);
				}
			});
		}

		public void ProcessGenericPopups(IGenericPopupInfo[] popups)
		{
			foreach(var popup in popups)
			{
				var currentPopup = popup;
				Debug.Log("#Generic Setup popup to open img: "+currentPopup.Image);
				guiService.OpenPopup<CommonControllerPopupGeneric>(controller => 
				{
					GetPopupImage(currentPopup.Image, image =>
					{
						ShowPopupEvent(currentPopup, image);
					});
				}, false , false);

			}
		}
	}
	
}
