// Namespaces that some files name in a using line but that hold no types.

namespace BranoVex.Network.Meta
{
}

namespace BranoVex.Network.Left
{
}

namespace BranoVex.NetworkPackets.Packets
{
}

namespace TeenPatti.Network.Protocol
{
}

namespace BranoVex.Interface.PopupPayment
{
}
