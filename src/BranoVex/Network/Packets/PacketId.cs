/*
 * Wraps an integer packet id with value equality, so a fresh PacketId built from a read id finds
 * the dictionary entry registered under the same number.
 */
namespace BranoVex.Network.Packets
{
    public class PacketId
    {
        public readonly int Id;

        internal PacketId(int id)
        {
            Id = id;
        }

        public override bool Equals(object other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return other is PacketId && ((PacketId) other).Id == Id;
        }

        public override int GetHashCode()
        {
            // Equal ids must hash alike for the factory's dictionary lookups.
            return Id.GetHashCode();
        }

        public override string ToString()
        {
            return "PacketId: " + Id;
        }
    }
}
