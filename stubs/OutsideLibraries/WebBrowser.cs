// Stand-in for the web browser ActiveX control and its interop types: a plain control that shows
// the text of a local page, tags stripped.
namespace AxSHDocVw
{
	using System;
	using System.ComponentModel;
	using System.IO;
	using System.Net;
	using System.Text.RegularExpressions;
	using System.Windows.Forms;

	/// <summary>
	/// The help view. Navigate loads a local HTML file and shows its text. GetOcx gives the
	/// control's OLE object, which accepts a client site.
	/// </summary>
	public class AxWebBrowser : Control, ISupportInitialize
	{
		private RichTextBox mView;
		private ContainerControl mContainingControl;
		private AxHost.State mOcxState;
		private SHDocVw.WebBrowserObject mOcx = new SHDocVw.WebBrowserObject();

		/// <summary>Creates the view, empty.</summary>
		public AxWebBrowser()
		{
			mView = new RichTextBox();
			mView.ReadOnly = true;
			mView.DetectUrls = false;
			mView.BorderStyle = BorderStyle.None;
			mView.BackColor = System.Drawing.SystemColors.Window;
			mView.Dock = DockStyle.Fill;
			Controls.Add(mView);
		}

		/// <summary>The form that hosts the control.</summary>
		public ContainerControl ContainingControl
		{
			get { return mContainingControl; }
			set { mContainingControl = value; }
		}

		/// <summary>Saved control state from the designer; a text view has none to restore.</summary>
		public AxHost.State OcxState
		{
			get { return mOcxState; }
			set { mOcxState = value; }
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}

		/// <summary>The control's OLE object; it can be cast to any interface.</summary>
		public object GetOcx()
		{
			return mOcx.GetTransparentProxy();
		}

		/// <summary>
		/// Shows the text of the page at URL (a local path or file: URL). The other arguments
		/// (flags, target frame, post data, headers) do not apply to a local text view.
		/// </summary>
		public void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
		{
			try
			{
				string path = URL.StartsWith("file:", StringComparison.OrdinalIgnoreCase) ? new Uri(URL).LocalPath : URL;
				mView.Text = HtmlToText(File.ReadAllText(path));
			}
			catch (Exception e)
			{
				mView.Text = "The page cannot be displayed: " + URL + "\n\n" + e.Message;
			}
			mView.Select(0, 0);
		}

		/// <summary>
		/// The text of a page: head, scripts and styles dropped, line breaks at block elements,
		/// other tags removed, entities decoded.
		/// </summary>
		private static string HtmlToText(string html)
		{
			string text = Regex.Replace(html, @"<(head|script|style)\b.*?</\1\s*>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			text = Regex.Replace(text, @"\s+", " ");
			text = Regex.Replace(text, @"<(br|p|div|h[1-6]|li|tr|table|ul|ol|pre|blockquote)\b[^>]*>|</(p|div|h[1-6]|table|ul|ol|pre|blockquote)\s*>", "\n", RegexOptions.IgnoreCase);
			text = Regex.Replace(text, "<[^>]*>", "");
			text = WebUtility.HtmlDecode(text);
			text = Regex.Replace(text, @"[ \t]*\n[ \t]*", "\n");
			text = Regex.Replace(text, @"\n{3,}", "\n\n");
			return text.Trim();
		}
	}
}

namespace SHDocVw
{
	using System;
	using System.Reflection;
	using System.Runtime.Remoting;
	using System.Runtime.Remoting.Messaging;
	using System.Runtime.Remoting.Proxies;

	/// <summary>
	/// The browser's OLE object as seen by its host. Its transparent proxy can be cast to any
	/// interface (the host declares the OLE interfaces itself); SetClientSite keeps the site,
	/// GetClientSite returns it, every other call does nothing and returns default values.
	/// </summary>
	internal sealed class WebBrowserObject : RealProxy, IRemotingTypeInfo
	{
		private object mClientSite;

		internal WebBrowserObject() : base(typeof(MarshalByRefObject))
		{
		}

		public string TypeName
		{
			get { return "SHDocVw.WebBrowser"; }
			set { }
		}

		public bool CanCastTo(Type fromType, object o)
		{
			return fromType.IsInterface;
		}

		public override IMessage Invoke(IMessage msg)
		{
			IMethodCallMessage call = (IMethodCallMessage)msg;
			MethodInfo method = (MethodInfo)call.MethodBase;
			object result = null;
			if (method.DeclaringType == typeof(object))
			{
				result = method.Invoke(this, call.Args);
			}
			else if (method.Name == "SetClientSite")
			{
				mClientSite = call.GetArg(0);
			}
			else if (method.Name == "GetClientSite")
			{
				result = mClientSite;
			}
			else if (method.ReturnType.IsValueType && method.ReturnType != typeof(void))
			{
				result = Activator.CreateInstance(method.ReturnType);
			}
			return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
		}
	}
}

namespace mshtml
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>A point in screen or client coordinates.</summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct tagPOINT
	{
		public int x;
		public int y;
	}

	/// <summary>A rectangle given by its edges.</summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct tagRECT
	{
		public int left;
		public int top;
		public int right;
		public int bottom;
	}

	/// <summary>A window message as handed to accelerator translation.</summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct tagMSG
	{
		public IntPtr hwnd;
		public uint message;
		public uint wParam;
		public int lParam;
		public uint time;
		public tagPOINT pt;
	}
}
