/*
 * Abstract base for game-table view controllers that only passes the GUI service to
 * GuiViewController.
 */
using BranoVex.Interface.Element;
using BranoVex.Interface.Views;
using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace BranoVex.Interface.Common.GameTable
{
    public abstract class ControllerCommonGameTable : GuiViewController
    {
        public ControllerCommonGameTable(IGuiService guiService) : base(guiService)
        {
        }
    }
}
