/*
 * Drives the notification banner in a GUI test scene and checks, over simulated time, which title
 * it shows and whether it is scaled open. Each test calls Start first: it builds the scene, puts
 * the notification view under the LoadingInterface layer and keeps the built service and
 * controller in fields the helpers read. Receive takes the server path through the service, while
 * Add queues straight on the controller with a chosen priority.
 */
using System.Linq;
using BranoVex.Data;
using BranoVex.Interface.Common.Notification;
using BranoVex.Interface.Element;
using BranoVex.Interface.Views;
using BranoVex.Localization;
using BranoVex.Notification;
using BranoVex.State;
using TeenPatti.Network.Packets;
using TeenPatti.Notification;
using TeenPatti.Tests.Gui;
using UnityEngine;
using Xunit;

namespace TeenPatti.Tests.Settings
{
    /// <summary>
    /// Server notifications (J37): SM_NOTIFICATION through ServiceNotification to the banner on the
    /// precached notification view, one at a time for its 3 s.
    /// </summary>
    public class NotificationQueueTests
    {
        ServiceNotification service;
        TeenPattiControllerNotification banner;

        void Start()
        {
            var created = GuiScene.Start(typeof(TeenPattiControllerNotification), typeof(ServiceNotification));
            // The view is placed by hand under the LoadingInterface layer root that GuiScene.Start
            // made, and is renamed so it carries no clone suffix.
            var view = (GameObject)Object.Instantiate(Resources.Load<GameObject>("Views/ViewCommonNotification"));
            view.name = "ViewCommonNotification";
            view.transform.SetParent(GameObject.Find("LoadingInterface").transform, false);
            // With "{0}" as the key's text, the shown title and message equal the strings the test
            // passes in.
            GuiScene.SetText(created.OfType<IMappedGameDataManager>().Single(), GameDataKey.Notification_Server_Message, "{0}");
            service = created.OfType<ServiceNotification>().Single();
            banner = created.OfType<TeenPattiControllerNotification>().Single();
            // Half a second of engine time lets the built singletons settle before the first
            // assertion.
            Engine.Run(0.5f);
        }

        void Receive(string title, string message)
        {
            service.OnSmNotification(new SM_NOTIFICATION { title = title, message = message, style = NotificationStyle.NORMAL, link = new ClientActionLinkInfo() });
        }

        string Title()
        {
            return banner.View.GetElement<IElementLabel>(ElementsViewCommonNotification.ElementLabelTitleNormal).GetText();
        }

        float Scale()
        {
            // The button's x scale stands for the banner's state: 0 when closed, 1 when open.
            return banner.View.GetElement(ElementsViewCommonNotification.ElementButtonNotificationNormal).Transform.localScale.x;
        }

        /// <summary>A text container as ServiceNotification makes one (its constructor is internal).</summary>
        static DataContainer<ILocalizationText> Text(string text)
        {
            // The reflection call picks the non-public instance constructor that takes one
            // localized text.
            return (DataContainer<ILocalizationText>)System.Activator.CreateInstance(typeof(DataContainer<ILocalizationText>),
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null,
                new object[] { GameDataKey.Notification_Server_Message.ToLocalizationText(text) }, null);
        }

        [Fact]
        public void NotificationsShowInArrivalOrderEachForItsTime()
        {
            Start();
            Assert.Equal(0f, Scale());
            Receive("First", "one");
            Receive("Second", "two");
            Receive("Third", "three");
            Engine.Run(0.5f);
            Assert.Equal("First", Title());
            Assert.Equal("one", banner.View.GetElement<IElementLabel>(ElementsViewCommonNotification.ElementLabelMessageNormal).GetText());
            Assert.Equal(1f, Scale());
            // Counted from the arrivals, the runs reach 2.8 s (First still shows), 3.8 s (Second),
            // 7.1 s (Third) and 10.6 s (closed), so each notification takes about 3 s in turn.
            Engine.Run(2.3f);
            Assert.Equal("First", Title());
            Engine.Run(1f);
            Assert.Equal("Second", Title());
            Engine.Run(3.3f);
            Assert.Equal("Third", Title());
            Engine.Run(3.5f);
            Assert.Equal(0f, Scale());
            Assert.Empty(Engine.Exceptions);
        }

        void Add(string title, EnumNotificationPriority priority)
        {
            banner.AddNotification(new TaskNotification(Text(title), Text("now"), GameState.LOBBY, priority));
        }

        [Fact]
        public void AnUrgentNotificationTakesTheBannerForItsTimeAndTheInterruptedOneShowsAgainAfter()
        {
            Start();
            Receive("Normal", "one");
            Engine.Run(1f);
            // Urgent comes 1 s into Normal's time; at 3.6 s it still shows, at 4.8 s Normal is
            // back, and by 7.8 s the banner is closed.
            Add("Urgent", EnumNotificationPriority.URGENT);
            Engine.Run(0.1f);
            Assert.Equal("Urgent", Title());
            Assert.Equal(1f, Scale());
            // The interrupted one's time is up, but the urgent one keeps the banner for its own.
            Engine.Run(2.5f);
            Assert.Equal("Urgent", Title());
            Assert.Equal(1f, Scale());

            // The interrupted one went back on the queue and comes next.
            Engine.Run(1.2f);
            Assert.Equal("Normal", Title());
            Assert.Equal(1f, Scale());
            Engine.Run(3f);
            Assert.Equal(0f, Scale());

            // An optional one waits, even when queued before an urgent one.
            Receive("Next", "two");
            Engine.Run(0.5f);
            Add("Optional", EnumNotificationPriority.OPTIONAL);
            // The optional one, added while Next shows, leaves Next on the banner.
            Assert.Equal("Next", Title());
            Add("Urgent again", EnumNotificationPriority.URGENT);
            // No engine time runs here, so the urgent one takes the banner within the Add call
            // itself.
            Assert.Equal("Urgent again", Title());
            Assert.Empty(Engine.Exceptions);
        }
    }
}
