/*
 * Registers one shared notification controller for TeenPatti, handing the GUI service and task
 * manager to the common base and supplying the scene entry for its view.
 */
using CmnTools.Suice;
using BranoVex.Interface;
using BranoVex.Interface.Common.Notification;
using BranoVex.Util.TaskManager;
using System;
using TeenPatti.Interface;

namespace TeenPatti.Notification
{
    [Singleton]
    public class TeenPattiControllerNotification : ControllerCommonNotification
    {
        [Inject]
        public TeenPattiControllerNotification(IGuiService guiService, IUnityTaskManager taskManager)
            : base(guiService, taskManager)
        {
        }

        /// <summary>
        /// Tells the base which scene enum value is the notification view.
        /// </summary>
        public override Enum GetViewName()
        {
            return SceneNames.ViewCommonNotification;
        }
    }
}
