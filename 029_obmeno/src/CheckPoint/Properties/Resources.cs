using System;
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;

namespace obmeno.CheckPoint.Properties
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode]
	internal class Resources
	{
		private static System.Resources.ResourceManager resourceMan;

		private static System.Globalization.CultureInfo resourceCulture;

		internal Resources()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (obmeno.CheckPoint.Properties.Resources.resourceMan == null)
				{
					System.Resources.ResourceManager resourceManager = new System.Resources.ResourceManager("obmeno.CheckPoint.Properties.Resources", typeof(obmeno.CheckPoint.Properties.Resources).Assembly);
		            obmeno.CheckPoint.Properties.Resources.resourceMan = resourceManager;
				}
				return obmeno.CheckPoint.Properties.Resources.resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static System.Globalization.CultureInfo Culture
		{
			get
			{
				return obmeno.CheckPoint.Properties.Resources.resourceCulture;
			}
			set
			{
				obmeno.CheckPoint.Properties.Resources.resourceCulture = value;
			}
		}

        internal static byte[] aldenorOBMENO_Resources_CheckPoint
        {
            get
            {
                Object obj = obmeno.CheckPoint.Properties.Resources.ResourceManager.GetObject("aldenorOBMENO_Resources_CheckPoint", obmeno.CheckPoint.Properties.Resources.resourceCulture);
                return (byte[])obj;
            }
        }
	}
}
