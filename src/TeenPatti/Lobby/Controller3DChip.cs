/*
 * Controls a pooled 3D poker chip view and exposes its button so outside code can attach a click
 * handler. The controller registers its own handler, which writes a log line, and
 * RegisterChipClickHandler lets callers register on that same button.
 */
using UnityEngine;
using System;
using BranoVex.Interface;
using BranoVex.Interface.Element;

using TeenPatti.Audio;
using TeenPatti.Lobby.Chips;
using TeenPatti.Interface.Views;

namespace TeenPatti.Lobby {
    public class Controller3DChip :GuiPoolItemController, IController3DChip  {
        readonly IServiceAudio serviceAudio;
        readonly IGuiView guiView;
        public Controller3DChip (IGuiService guiService, IGuiView guiView, IServiceAudio serviceAudio) : base(guiService, guiView) {
            this.guiView = guiView;
            this.serviceAudio = serviceAudio;
        }
        
        /// <summary>
        /// The button is looked up from the view on every access rather than cached.
        /// </summary>
        protected IElementButton Button {
            get {
                return View.GetElement<IElementButton>(Elements3DPokerChip.Button);
            }
        }
        
        protected override void RegisterClickHandler () {
            Button.Register(OnClick);
        }

        private void OnClick(IGuiElement el){
           Debug.Log("button click on chip");
        }

        /// <summary>
        /// Registers the caller's handler on the same chip button that RegisterClickHandler uses.
        /// </summary>
        public void RegisterChipClickHandler(Action<IGuiElement> OnClick) {
            Debug.Log("register 3D button chip click");
            Button.Register(OnClick);
        }
    }
}
