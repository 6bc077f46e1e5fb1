namespace BranoVex.Util.AspectRatio
{
	/// <summary>
	/// The members have no explicit values, so inserting one shifts every value after it and breaks
	/// any stored or serialized numbers.
	/// </summary>
	public enum AspectRatio
	{
		//general height is bigger than width 
		Tall2x3,
		Tall3x4,
		Tall9x16,	//iphone6
		Tall10x16,	//iphone5
		//general width is bigger than height
		Wide3x2,
		Wide4x3,
		Wide16x9,	//standard ( actual resolution of iphone 6 is 1334x750 )
		Wide16x10,	//ipad
		// special cases ( mostly for zoom issues )
		Tall3x5,
		Wide5x3,
		Tall4x5,
		// special cases, second kind ( when longer width is present )
		Wide5x4
	}
}
