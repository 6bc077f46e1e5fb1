/*
 * Serialises a profile made of ten strings followed by six string arrays, each array sent as a
 * short count and then that many strings. ReadPacketData and WritePacketData walk the fields in
 * exactly the same order, so adding or moving a field means changing both in step.
 * CM_QUETTRA_PORTRAIT embeds this type as a nested block built through the packet factory.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets {
    // ReSharper disable once InconsistentNaming
    public class PlayerPortrait : Packet {
        /// <summary>
        /// The ten scalar fields all go out as strings in declaration order, so age, mcc and mnc
        /// are strings on the wire, not numbers.
        /// </summary>
        public string gender;
        public string mcc;
        public string mnc;
        public string carrier;
        public string age;
        public string locale;
        public string device;
        public string googleAdId;
        public string country;
        public string city;
        /// <summary>
        /// Each array must be non-null before writing, because the writer reads its Length; an
        /// empty array is sent as a count of 0 and reads back as an empty array.
        /// </summary>
        public string[] lifeStages;
        public string[] categories;
        public string[] interests;
        public string[] brands_strong;
        public string[] brands_medium;
        public string[] brands_weak;

        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf){
            gender = protocol.ReadString(buffer);
            mcc = protocol.ReadString(buffer);
            mnc = protocol.ReadString(buffer);
            carrier = protocol.ReadString(buffer);
            age = protocol.ReadString(buffer);
            locale = protocol.ReadString(buffer);
            device = protocol.ReadString(buffer);
            googleAdId = protocol.ReadString(buffer);
            country = protocol.ReadString(buffer);
            city = protocol.ReadString(buffer);
            // Allocates the array from the count read just before its items and then fills it in
            // place; e.g. a count of 3 followed by three strings gives a three-element array, and
            // a count of 0 reads no strings.
            lifeStages = new string[(int)buffer.getShort()];
            for (int i = 0; i < lifeStages.Length; i++){
                lifeStages[i] = protocol.ReadString(buffer);
            }
            categories = new string[(int)buffer.getShort()];
            for (int i = 0; i < categories.Length; i++){
                categories[i] = protocol.ReadString(buffer);
            }
            interests = new string[(int)buffer.getShort()];
            for (int i = 0; i < interests.Length; i++){
                interests[i] = protocol.ReadString(buffer);
            }
            brands_strong = new string[(int)buffer.getShort()];
            for (int i = 0; i < brands_strong.Length; i++){
                brands_strong[i] = protocol.ReadString(buffer);
            }
            brands_medium = new string[(int)buffer.getShort()];
            for (int i = 0; i < brands_medium.Length; i++){
                brands_medium[i] = protocol.ReadString(buffer);
            }
            brands_weak = new string[(int)buffer.getShort()];
            for (int i = 0; i < brands_weak.Length; i++){
                brands_weak[i] = protocol.ReadString(buffer);
            }
        }

        /// <summary>
        /// Mirrors ReadPacketData field for field: first the ten strings, then, for each array, its
        /// length as a short followed by its items.
        /// </summary>
        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf){
            protocol.WriteString(buffer, gender);
            protocol.WriteString(buffer, mcc);
            protocol.WriteString(buffer, mnc);
            protocol.WriteString(buffer, carrier);
            protocol.WriteString(buffer, age);
            protocol.WriteString(buffer, locale);
            protocol.WriteString(buffer, device);
            protocol.WriteString(buffer, googleAdId);
            protocol.WriteString(buffer, country);
            protocol.WriteString(buffer, city);
            // lifeStages ["a","b"] goes out as count 2, "a", "b"; the reader relies on that count
            // to know where the categories count begins.
            protocol.WriteShort(buffer, lifeStages.Length);
            for (int i = 0; i < lifeStages.Length; i++){
                protocol.WriteString(buffer, lifeStages[i]);
            }
            protocol.WriteShort(buffer, categories.Length);
            for (int i = 0; i < categories.Length; i++){
                protocol.WriteString(buffer, categories[i]);
            }
            protocol.WriteShort(buffer, interests.Length);
            for (int i = 0; i < interests.Length; i++){
                protocol.WriteString(buffer, interests[i]);
            }
            protocol.WriteShort(buffer, brands_strong.Length);
            for (int i = 0; i < brands_strong.Length; i++){
                protocol.WriteString(buffer, brands_strong[i]);
            }
            protocol.WriteShort(buffer, brands_medium.Length);
            for (int i = 0; i < brands_medium.Length; i++){
                protocol.WriteString(buffer, brands_medium[i]);
            }
            protocol.WriteShort(buffer, brands_weak.Length);
            for (int i = 0; i < brands_weak.Length; i++){
                protocol.WriteString(buffer, brands_weak[i]);
            }
        }
    }
}
