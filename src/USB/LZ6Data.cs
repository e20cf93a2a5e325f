using System;

namespace USB
{
	/// <summary>
	/// Answer of lz6ReadData: the command's result and the six feedback values as display text.
	/// </summary>
	public class LZ6Data
	{
		public uint result;
		public String fb1 = "";
		public String fb2 = "";
		public String fb3 = "";
		public String fb4 = "";
		public String fb5 = "";
		public String fb6 = "";
	}
}
