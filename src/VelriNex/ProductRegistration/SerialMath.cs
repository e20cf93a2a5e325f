using System.IO;
using System.Security.Cryptography;

namespace VelriNex.ProductRegistration
{
	/// <summary>
	/// Hash over the bytes given to Update, for SerialCode's key computation.
	/// </summary>
	internal class SerialMath
	{
		private MemoryStream data = new MemoryStream();

		public void Update(byte[] buffer, int length)
		{
			data.Write(buffer, 0, length);
		}

		public byte[] ComputeHash()
		{
			using (SHA1 sha = SHA1.Create())
				return sha.ComputeHash(data.ToArray());
		}
	}
}
