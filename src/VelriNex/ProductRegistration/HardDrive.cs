namespace VelriNex.ProductRegistration
{
	/// <summary>
	/// One disk as SerialCode reads it from the system: model, interface type and serial number.
	/// </summary>
	public class HardDrive
	{
		public string Model;
		public string Type;
		public string SerialNo;
	}
}
