using System;
using System.Reflection;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.UI;
using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.UIBase;
using Xunit;

// The tests share serial ports and the program's stored settings: run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The program as DataManSetupTool starts it (a DynamicGuiManager handed to FormMain), shown on the
/// fixture's UI thread and connected through its ConnectionPane to a simulated reader.
/// </summary>
public class ProgramFixture : ReaderFixture, IDisposable
{
	public FormMain Form;
	public DynamicGuiManager Manager;

	public ProgramFixture() : this(false, "")
	{
	}

	/// <summary>The program with or without the all-panes option, on a reader started with these options.</summary>
	protected ProgramFixture(bool allPanes, string readerOptions) : base(readerOptions)
	{
		try
		{
			OnUi(delegate
			{
				Manager = new DynamicGuiManager();
				Form = new FormMain(Manager, "G", allPanes, false);
				Form.Show();
			});
			Connect();
		}
		catch (Exception)
		{
			// xunit disposes no fixture whose constructor threw: the reader and the window go here.
			if (Form != null)
			{
				Dispose();
			}
			else
			{
				base.Dispose();
			}
			throw;
		}
	}

	/// <summary>Connects through the ConnectionPane to this fixture's reader, as a user does.</summary>
	public void Connect()
	{
		Connect(Port);
	}

	/// <summary>Connects through the ConnectionPane to the reader on this port, as a user does.</summary>
	public new void Connect(string port)
	{
		Connect(this, Form, port);
	}

	/// <summary>Connects a main window through its ConnectionPane to the reader on this port, as a user does.</summary>
	public static void Connect(ReaderFixture fixture, FormMain form, string port)
	{
		fixture.OnUi(delegate
		{
			ConnectionPane pane = Get<ConnectionPane>(form, "connectionPane");
			ComboBox ports = Get<ComboBox>(pane, "comboBoxComPort");
			ports.Items.Clear();
			ports.SelectedIndex = ports.Items.Add(port + " Simulated_Reader");
			pane.buttonConnectDisconnect_Click(form, EventArgs.Empty);
		});
		ManagerBase manager = Get<ManagerBase>(form, "mManager");
		// FormMain pumps messages while it adds the reader's panes; it is ready once it says it is initialised.
		fixture.WaitFor(delegate { return manager.Connected && !manager.Busy && Get<bool>(form, "mInitialized"); });
	}

	/// <summary>A private field of the program's own classes, as the code itself reaches it.</summary>
	public static T Get<T>(object owner, string field)
	{
		for (Type type = owner.GetType(); type != null; type = type.BaseType)
		{
			FieldInfo info = type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
			if (info != null)
			{
				return (T)info.GetValue(owner);
			}
		}
		throw new MissingFieldException(owner.GetType().Name, field);
	}

	/// <summary>Calls a private method of the program's own classes (an event handler, say).</summary>
	public static object Call(object owner, string method, params object[] arguments)
	{
		for (Type type = owner.GetType(); type != null; type = type.BaseType)
		{
			MethodInfo info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
			if (info != null)
			{
				return info.Invoke(owner, arguments);
			}
		}
		throw new MissingMethodException(owner.GetType().Name, method);
	}

	public new void Dispose()
	{
		// The reader stops even when the window fails to let go of it.
		try
		{
			CloseWindow();
		}
		finally
		{
			base.Dispose();
		}
	}

	private void CloseWindow()
	{
		// The window lets go of the reader first: one that stops under it reports the lost link in a message box
		// that would stay open for the tests that follow.
		if (Manager.Connected)
		{
			Run(Manager.GetDisconnectWorker());
		}
		OnUi(delegate
		{
			Manager.AnyParameterChanges = false;
			// A dialog a failed test left open goes first, so none outlives the window it belongs to.
			foreach (Form open in new System.Collections.ArrayList(Application.OpenForms))
			{
				if (open != Form)
				{
					open.Close();
				}
			}
			Form.Dispose();
			ForgetPanes();
		});
	}

	/// <summary>
	/// The panes live once per process (PaneManager) and went with the closed window: the next window makes new ones.
	/// </summary>
	public static void ForgetPanes()
	{
		foreach (FieldInfo field in typeof(PaneManager).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
		{
			field.SetValue(null, null);
		}
	}
}
