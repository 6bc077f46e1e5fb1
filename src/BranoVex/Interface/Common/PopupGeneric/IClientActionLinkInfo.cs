/*
 * A client action type together with its string parameters.
 */
using System;
using BranoVex.ClientActions;

namespace BranoVex.Interface.Common.PopupGeneric
{
    public interface IClientActionLinkInfo
    {
        ClientActionLinkType Type { get; }
        String[] Parameters { get; }
    }
}
