using System;
using System.Collections.Generic;
using BranoVex.Animation.Tween.LeanTween;
using BranoVex.Data;
using BranoVex.Injector;
using BranoVex.Interface;
using BranoVex.Interface.Views;
using BranoVex.Localization;
using UnityEngine;
using UnityEngine.UI;

namespace TeenPatti.Tests.Gui
{
    /// <summary>
    /// The scene of a GUI test: the five interface layer roots, each named and tagged after its
    /// InterfaceLayer, and an injector that builds the given program singletons the way
    /// TeenPattiInjector builds them all, with LeanTween behind the tweens.
    /// </summary>
    public class GuiScene : UnityInjector
    {
        static Type[] singletons;
        static readonly List<object> created = new List<object>();

        /// <summary>
        /// Resets the engine, builds the scene and returns what the injector built.
        /// </summary>
        public static List<object> Start(params Type[] programSingletons)
        {
            Engine.Reset();
            foreach (InterfaceLayer layer in Enum.GetValues(typeof(InterfaceLayer)))
            {
                new GameObject(layer.ToString(), typeof(RectTransform)).tag = layer.ToString();
            }
            singletons = programSingletons;
            created.Clear();
            new GameObject("Injector").AddComponent<GuiScene>();
            return created;
        }

        protected override void RegisterModules()
        {
            Injector.RegisterModule(new LeanTweenModule());
            Injector.OnInitializeDependency += created.Add;
            Injector.BuildSingletons(singletons);
        }

        /// <summary>
        /// Gives a key its text, as the localization does.
        /// </summary>
        public static void SetText(IMappedGameDataManager texts, GameDataKey key, string text)
        {
            texts.RegisterDataContainer(new MappedDataContainerFactory().CreateMappedDataContainer(key.ToString(), new LocalizedObject { TextValue = text }));
        }

        /// <summary>
        /// Fires the button's onClick, as the host does.
        /// </summary>
        public static void Click(IGuiView view, Enum button)
        {
            view.GetElement(button).GetComponent<Button>().onClick.Invoke();
        }
    }
}
