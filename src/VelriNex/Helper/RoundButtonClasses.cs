/*
 * Declares plain value types shared across the program: option enums for a tool-strip renderer and
 * structures shaped like Windows token information records. None of these types holds logic, so
 * each value means something only where other code switches on it or passes it on.
 */
using System;

using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Security.Permissions;

namespace VelriNex.Helper {
	#region ToolStrip Renderer

    public enum RenderingMode {
		System, Professional, Custom
	}
	
	public enum ButtonType {
		NormalButton, SplitButton, MenuItem, DropDownButton
	}
	
	public enum GripType {
		Dotted, Lines, None
	}
	
	public enum ArrowDisplay {
		Always, Hover, Never
	}
	
	public enum InheritenceType {
		FromContentPanel, None
	}
	
	/// <summary>
	/// With Flags the members combine bitwise, and All is 1|2|4|8 = 15, so a test such as (mode
	/// &amp; Hover) != 0 picks one state out of a combined setting.
	/// </summary>
	[Flags()] 
		public enum BlendRender {
			Normal = 1, Hover = 2, Click = 4, Check = 8, All = Normal|Hover|Click|Check
		}
	
	#endregion

    #region Tokens

    internal enum SECURITY_IMPERSONATION_LEVEL {
        SecurityAnonymous, 
        SecurityIdentification, 
        SecurityImpersonation, 
        SecurityDelegation 
    }

    internal enum TOKEN_ELEVATION_TYPE {
        TokenElevationTypeDefault = 1, 
        TokenElevationTypeFull, 
        TokenElevationTypeLimited 
    }

    internal struct TOKEN_ELEVATION {
		public Int32 TokenIsElevated;
	}

	internal struct SID_AND_ATTRIBUTES {
        public IntPtr Sid;
		public Int32 Attributes;
   }

    internal struct TOKEN_MANDATORY_LABEL {
        public SID_AND_ATTRIBUTES Label;
    }
	#endregion
}
