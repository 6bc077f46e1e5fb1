using System;



using BranoVex.Network.Packets;



using BranoVex.Network;

using BranoVex.Network.Buffer;



using TeenPatti.Gift;

using TeenPatti.Store;



namespace TeenPatti.Network.Packets{
/// <summary>
/// Holds one gift template and serves it to the rest of the client through IGiftData getters. Both
/// methods share one field order: id, name, required level, cost, cost type, category, featured
/// flag, display order, version. Both enums travel as single bytes. IsLocked is not part of the
/// wire data, so each decoded gift starts with it false and it is set locally. SM_GIFT_TEMPLATES
/// carries an array of these.
/// </summary>
public class GiftTemplatePacketData: BranoVex.Network.Packets.Packet, IGiftData
{
	public int Id;
	public string Name;
	public int RequiredLevel;
	public  int Cost;
	
	public  CostType CostType;
	
	public GiftCategory GiftCategory;
	public bool Featured;
	public short DisplayOrder;
	public byte Version;

	
	public GiftTemplatePacketData()
	{}
	
	protected override void ReadPacketData(BranoVex.Network.IProtocol protocol, BranoVex.Network.Buffer.ByteBuffer buffer, BranoVex.Network.Packets.IPacketFactory pf)
	{
		Id = protocol.ReadInt(buffer);
		Name = protocol.ReadString(buffer);
		RequiredLevel = protocol.ReadInt(buffer);
		Cost = protocol.ReadInt(buffer);
		// Each enum is read through ReadEnum and written below as one byte cast.
		CostType = (TeenPatti.Store.CostType)protocol.ReadEnum(buffer, typeof(TeenPatti.Store.CostType));
		GiftCategory = (TeenPatti.Gift.GiftCategory)protocol.ReadEnum(buffer, typeof(TeenPatti.Gift.GiftCategory));
		Featured = protocol.ReadBool(buffer);
		DisplayOrder = protocol.ReadShort(buffer);
		Version = protocol.ReadByte(buffer);
	}

	
	protected override void WritePacketData(BranoVex.Network.IProtocol protocol, BranoVex.Network.Buffer.ByteBuffer buffer, BranoVex.Network.Packets.IPacketFactory pf)
	{
		protocol.WriteInt(buffer, Id);
		protocol.WriteString(buffer, Name);
		protocol.WriteInt(buffer, RequiredLevel);
		protocol.WriteInt(buffer, Cost);
		protocol.WriteByte(buffer, (byte)CostType);
		protocol.WriteByte(buffer, (byte)GiftCategory);
		protocol.WriteBool(buffer, Featured);
		protocol.WriteShort(buffer, DisplayOrder);
		protocol.WriteByte(buffer, Version);
	}
	
	public bool IsLocked{
		get;
		set;
	}

	/// <summary>
	/// Builds the sprite name from the id. For example, Id 12 gives "gift_12".
	/// </summary>
	public string GetSpriteName()
	{
		return "gift_" + Id;
	}

	public int GetId()
	{
		return Id;
	}

	public string GetName()
	{
		return Name;
	}

	public int GetRequiredLevel()
	{
		return RequiredLevel;
	}

	public int GetCost()
	{
		return Cost;
	}

	public CostType GetCostType()
	{
		return CostType;
	}

	public GiftCategory GetGiftCategory()
	{
		return GiftCategory;
	}

	public short GetDisplayOrder()
	{
		return DisplayOrder;
	}

	public byte GetVersion()
	{
		return Version;
	}

	public bool IsFeatured
	{
		get
		{
			return Featured;
		}
	}

	/// <summary>
	/// Joins the main fields with colons inside brackets. For example, id 12, cost 500, not
	/// featured and required level 3 give "[12:&lt;name&gt;:&lt;cost
	/// type&gt;:500:False:&lt;category&gt;:gift_12:3]". Enums print by name.
	/// </summary>
	public override string ToString() {
		return "["+Id+":"+this.Name+":"+this.CostType+":"+this.Cost+":"+this.Featured+":"+this.GiftCategory+":"+this.GetSpriteName()+":"+this.GetRequiredLevel()+"]";
	}
	

}

}
