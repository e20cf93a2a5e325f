using System;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;

namespace VelriNex.ProductRegistration
{
	/// <summary>
	/// The authorisation dialog: a key is taken only when SerialCode accepts it, and is then kept
	/// in the .LIC file.
	/// </summary>
	public class Registration : Form
	{
		private TextBox tb_Key = new TextBox();
		private Button btn_OK = new Button();
		private LicContain lic = null;

		public Registration()
		{
			Text = "Authorisierung";
			ClientSize = new System.Drawing.Size(420, 70);
			tb_Key.SetBounds(10, 10, 400, 20);
			btn_OK.SetBounds(330, 40, 80, 23);
			btn_OK.Text = "OK";
			btn_OK.Click += btn_OK_Click;
			Controls.Add(tb_Key);
			Controls.Add(btn_OK);
		}

		private void btn_OK_Click(object sender, EventArgs e)
		{
			SerialCode sc = new SerialCode();
			try
			{
				if (sc.CheckRegistration(tb_Key.Text))
				{
					sc.SaveToFile("");
					lic = new LicContain((LicContain.LicLevel)sc.getLicLevel());
				}
			}
			catch (Exception ex)
			{
				LZ6.Helper.Logging.Log(ex);
			}
			Close();
		}

		/// <summary>
		/// The licence of the key entered here, or null when none was accepted.
		/// </summary>
		public LicContain GetLic()
		{
			return lic;
		}

		/// <summary>
		/// The licence of the stored key; Trial unless SerialCode accepts it.
		/// </summary>
		public static LicContain CheckLic()
		{
			SerialCode sc = new SerialCode();
			try
			{
				sc.CheckRegistration();
				if (sc.valid)
					return new LicContain((LicContain.LicLevel)sc.getLicLevel());
			}
			catch (Exception ex)
			{
				LZ6.Helper.Logging.Log(ex);
			}
			return new LicContain(LicContain.LicLevel.Trial);
		}

		public static string GetExpirDate(CultureInfo culture, ResourceManager rm)
		{
			return new SerialCode().GetDate(culture, rm);
		}
	}
}
