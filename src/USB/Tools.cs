using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using VelriNex.Gui;

namespace USB
{
	public static class Tools
	{
		/// <summary>
		/// One "name: value" line per public field and property, in declaration order.
		/// </summary>
		public static string ToString(object o)
		{
			StringBuilder sb = new StringBuilder();
			foreach (MemberInfo m in o.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
			{
				if (m is FieldInfo)
					sb.Append(m.Name + ": " + ((FieldInfo)m).GetValue(o) + "\n");
				else if (m is PropertyInfo && ((PropertyInfo)m).GetIndexParameters().Length == 0)
					sb.Append(m.Name + ": " + ((PropertyInfo)m).GetValue(o, null) + "\n");
			}
			return sb.ToString();
		}

		/// <summary>
		/// The last count characters of s, or all of s when it is shorter.
		/// </summary>
		public static string GetLast(string s, int count)
		{
			return s.Length <= count ? s : s.Substring(s.Length - count);
		}

		/// <summary>
		/// The text for key in the program's current language; the key itself when none exists.
		/// </summary>
		public static string getLocalizedString(string key)
		{
			string s = MainGui.GetLangManager().GetString(key, MainGui.GetCurCulture());
			return s ?? key;
		}

		public static string loc(string key)
		{
			return getLocalizedString(key);
		}

		/// <summary>
		/// Sets the Text of every control below c that has a "TabPages.&lt;class of c&gt;.&lt;control name&gt;.Text"
		/// entry; controls without one keep their text.
		/// </summary>
		public static void adjustLanguage(Control c, ResourceManager rm, CultureInfo culture)
		{
			string prefix = "TabPages." + c.GetType().Name + ".";
			adjustLanguage(c.Controls, prefix, rm, culture);
		}

		private static void adjustLanguage(Control.ControlCollection controls, string prefix, ResourceManager rm, CultureInfo culture)
		{
			foreach (Control c in controls)
			{
				string s = rm.GetString(prefix + c.Name + ".Text", culture);
				if (s != null)
					c.Text = s;
				adjustLanguage(c.Controls, prefix, rm, culture);
			}
		}

		/// <summary>
		/// Sets the value, kept within the control's Minimum and Maximum.
		/// </summary>
		public static void setNumericUpDownValue(NumericUpDown nu, decimal value)
		{
			nu.Value = Math.Max(nu.Minimum, Math.Min(nu.Maximum, value));
		}

		/// <summary>
		/// o as text, or text when o is null.
		/// </summary>
		public static string ToStringOr(object o, string text)
		{
			return o == null ? text : o.ToString();
		}

		/// <summary>
		/// The program's folder under the common application data folder, which Program creates.
		/// </summary>
		public static string getDataFolder()
		{
			return LZ6.Helper.Path.GetMyAppDataFolder() + "//" + Assembly.GetAssembly(typeof(MainGui)).GetName().Name;
		}
	}
}
