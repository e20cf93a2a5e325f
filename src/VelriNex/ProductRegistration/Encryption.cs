namespace VelriNex.ProductRegistration
{
	/// <summary>
	/// Stream cipher (RC4) keyed by Init; Crypt encrypts or decrypts, the operation is the same.
	/// </summary>
	internal class Encryption
	{
		private byte[] s = new byte[256];
		private int i, j;

		public void Init(byte[] key, int length)
		{
			for (int n = 0; n < 256; n++)
				s[n] = (byte)n;
			for (int n = 0, m = 0; n < 256; n++)
			{
				m = (m + s[n] + key[n % length]) & 255;
				byte t = s[n]; s[n] = s[m]; s[m] = t;
			}
			i = j = 0;
		}

		public void Crypt(byte[] input, byte[] output, int length)
		{
			for (int n = 0; n < length; n++)
			{
				i = (i + 1) & 255;
				j = (j + s[i]) & 255;
				byte t = s[i]; s[i] = s[j]; s[j] = t;
				output[n] = (byte)(input[n] ^ s[(s[i] + s[j]) & 255]);
			}
		}
	}
}
