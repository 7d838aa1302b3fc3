using System.Drawing;

namespace BRIRETO.Presentation.Properties
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	internal class Resources
	{

		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal Resources()
		{
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if ((object.ReferenceEquals(resourceMan, null)))
				{
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BRIRETO.Presentation.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}
		internal static System.Drawing.Bitmap add
		{
			get
			{
				object obj = ResourceManager.GetObject("add", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap addAccount
		{
			get
			{
				object obj = ResourceManager.GetObject("addAccount", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap arrow_add
		{
			get
			{
				object obj = ResourceManager.GetObject("arrow_add", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap arrow_add_all
		{
			get
			{
				object obj = ResourceManager.GetObject("arrow_add_all", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap arrow_remove
		{
			get
			{
				object obj = ResourceManager.GetObject("arrow_remove", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap arrow_remove_all
		{
			get
			{
				object obj = ResourceManager.GetObject("arrow_remove_all", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap calculator
		{
			get
			{
				object obj = ResourceManager.GetObject("calculator", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap cancel
		{
			get
			{
				object obj = ResourceManager.GetObject("cancel", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap categories
		{
			get
			{
				object obj = ResourceManager.GetObject("categories", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap chart_pie
		{
			get
			{
				object obj = ResourceManager.GetObject("chart_pie", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap copy
		{
			get
			{
				object obj = ResourceManager.GetObject("copy", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap credit
		{
			get
			{
				object obj = ResourceManager.GetObject("credit", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap debit
		{
			get
			{
				object obj = ResourceManager.GetObject("debit", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap delete
		{
			get
			{
				object obj = ResourceManager.GetObject("delete", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap deleteAccount
		{
			get
			{
				object obj = ResourceManager.GetObject("deleteAccount", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap edit
		{
			get
			{
				object obj = ResourceManager.GetObject("edit", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap editAccount
		{
			get
			{
				object obj = ResourceManager.GetObject("editAccount", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap export
		{
			get
			{
				object obj = ResourceManager.GetObject("export", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap first
		{
			get
			{
				object obj = ResourceManager.GetObject("first", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap GFLogo_150w
		{
			get
			{
				object obj = ResourceManager.GetObject("GFLogo_150w", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap GFLogo_400w
		{
			get
			{
				object obj = ResourceManager.GetObject("GFLogo_400w", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap help
		{
			get
			{
				object obj = ResourceManager.GetObject("help", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap help2
		{
			get
			{
				object obj = ResourceManager.GetObject("help2", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap last
		{
			get
			{
				object obj = ResourceManager.GetObject("last", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap left_arrow
		{
			get
			{
				object obj = ResourceManager.GetObject("left_arrow", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap logo
		{
			get
			{
				object obj = ResourceManager.GetObject("logo", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap logo_150w
		{
			get
			{
				object obj = ResourceManager.GetObject("logo_150w", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap new_document
		{
			get
			{
				object obj = ResourceManager.GetObject("new_document", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap newTransaction
		{
			get
			{
				object obj = ResourceManager.GetObject("newTransaction", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap next
		{
			get
			{
				object obj = ResourceManager.GetObject("next", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap ok
		{
			get
			{
				object obj = ResourceManager.GetObject("ok", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap open_file
		{
			get
			{
				object obj = ResourceManager.GetObject("open_file", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap password
		{
			get
			{
				object obj = ResourceManager.GetObject("password", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap previous
		{
			get
			{
				object obj = ResourceManager.GetObject("previous", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap print
		{
			get
			{
				object obj = ResourceManager.GetObject("print", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap report
		{
			get
			{
				object obj = ResourceManager.GetObject("report", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap right_arrow
		{
			get
			{
				object obj = ResourceManager.GetObject("right_arrow", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap save_as
		{
			get
			{
				object obj = ResourceManager.GetObject("save_as", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap save_file
		{
			get
			{
				object obj = ResourceManager.GetObject("save_file", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap settings
		{
			get
			{
				object obj = ResourceManager.GetObject("settings", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap summary
		{
			get
			{
				object obj = ResourceManager.GetObject("summary", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap today
		{
			get
			{
				object obj = ResourceManager.GetObject("today", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap transferMoney
		{
			get
			{
				object obj = ResourceManager.GetObject("transferMoney", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
	}
}
