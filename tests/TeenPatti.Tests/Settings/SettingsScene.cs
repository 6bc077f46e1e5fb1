using System;
using System.Collections.Generic;
using BranoVex.Animation.Tween.LeanTween;
using BranoVex.Config;
using BranoVex.Injector;
using BranoVex.Interface;
using BranoVex.Interface.Common.PopupRating;
using CmnTools.Suice;
using TeenPatti.PopupRate;
using UnityEngine;

namespace TeenPatti.Tests.Settings
{
    /// <summary>
    /// A GUI scene (the interface layer roots) whose injector builds the given program singletons
    /// with LeanTween behind the tweens, the config that UnityCommonsModule loads and the rate popup
    /// that TeenPattiComonsModule binds. Each test gets
    /// its own PlayerPrefs folder.
    /// </summary>
    public class SettingsScene : UnityInjector
    {
        class ConfigModule : AbstractModule
        {
            public override void Configure()
            {
                Bind<ControllerCommonPopupRating>().To<ControllerPopupTeenPattiRate>().In(Scope.SINGLETON);
                Bind<BranoVexConfig>().ToInstance((BranoVexConfig)Resources.Load("Config/BranoVexConfig", typeof(BranoVexConfig))).In(Scope.SINGLETON);
            }
        }

        static Type[] singletons;
        static readonly List<object> created = new List<object>();

        public static List<object> Start(params Type[] programSingletons)
        {
            Engine.PersistentDataPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "tp-settings-" + Guid.NewGuid().ToString("N"));
            Engine.Reset();
            foreach (InterfaceLayer layer in Enum.GetValues(typeof(InterfaceLayer)))
            {
                new GameObject(layer.ToString(), typeof(RectTransform)).tag = layer.ToString();
            }
            singletons = programSingletons;
            created.Clear();
            new GameObject("Injector").AddComponent<SettingsScene>();
            return created;
        }

        protected override void RegisterModules()
        {
            Injector.RegisterModule(new ConfigModule());
            Injector.RegisterModule(new LeanTweenModule());
            Injector.OnInitializeDependency += created.Add;
            Injector.BuildSingletons(singletons);
        }
    }
}
