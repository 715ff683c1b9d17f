namespace PDALib
{
	/// <summary>
	/// GetList types that the screens ask for by name.
	/// </summary>
	public enum tCallType
	{
		eLookupSupplier = 8
	}
}
