using System;
using Launcher.Launcher.Scripts;

/// <summary>
/// Implements IProgress&lt;T&gt; for one value type by passing every reported value to a single
/// handler object, which the constructor creates and stores in a public field. Report and all the
/// other public one-argument methods forward straight to a private NotifyHandler helper, and every
/// helper has the same body. That body reads the field once into a local, does nothing when it is
/// null, and otherwise calls Invoke with the value inside a try whose bare catch discards any
/// exception. The field is the only shared state, so replacing or clearing it from outside changes
/// where every later value goes. Once the constructor has run, no particular call order is needed.
/// </summary>
public sealed class DispatcherProgress : System.IProgress<Action>
{
	/// <summary>
	/// Holds the only destination for reported values. The field is public and not readonly, so
	/// other code can swap in another instance or set it to null at any time. A null here does not
	/// cause an error: every helper checks for null first, and each report then does nothing.
	/// </summary>
	public Dispatcher Dispatcher;

	/// <summary>
	/// Forwards to NotifyHandler11, which Report18 also uses, so both entry points behave the same.
	/// Like every public forwarder here, it returns nothing and never passes on a handler exception,
	/// because the helper discards them.
	/// </summary>
	public void Report2(Action value)
	{
		NotifyHandler11(value);
	}

	public void Report3(Action value)
	{
		NotifyHandler09(value);
	}

	private void NotifyHandler01(Action value)
	{
		// Reads the field into a local exactly once, so the reference tested for null is the same
		// reference whose Invoke is called, even if another thread replaces or clears the field
		// between the test and the call.
		Dispatcher handler = Dispatcher;
		// A missing handler is treated as nothing to do. The value is dropped and the method
		// returns normally, so callers cannot tell a null handler from one that succeeded.
		if (handler != null)
		{
			// Only the Invoke call is inside the try. The field read and the null test sit outside
			// it and cannot throw here.
			try
			{
				// Any exception from Invoke, of any type, is caught by the bare catch below and
				// thrown away. For example, if Invoke throws on the third of five reports, reports
				// one, two, four and five still reach the handler, and the caller sees no
				// exception at all.
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	public void Report4(Action value)
	{
		NotifyHandler05(value);
	}

	public void Report5(Action value)
	{
		NotifyHandler13(value);
	}

	/// <summary>
	/// Reached from three public methods: Report17, Report24 and Report29. Its body is the same as
	/// every other helper, so routing a call through this one rather than another does not change the
	/// outcome.
	/// </summary>
	private void NotifyHandler02(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	/// <summary>
	/// The helper behind IProgress Report and two other public methods. Each call delivers the
	/// value to the handler's Invoke exactly once, with no buffering or rate limiting. Unlike
	/// System.Progress&lt;T&gt;, nothing is posted to a synchronization context, so Invoke runs
	/// synchronously on the thread that reported.
	/// </summary>
	private void NotifyHandler03(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	private void NotifyHandler04(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	private void NotifyHandler05(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	/// <summary>
	/// Shares NotifyHandler31 with Report15, so either entry point gives the same delivery and the
	/// same silent handling of failures.
	/// </summary>
	public void Report6(Action value)
	{
		NotifyHandler31(value);
	}

	public void Report7(Action value)
	{
		NotifyHandler27(value);
	}

	private void NotifyHandler06(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	private void NotifyHandler07(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	public void Report8(Action value)
	{
		NotifyHandler26(value);
	}

	private void NotifyHandler08(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	public void Report9(Action value)
	{
		NotifyHandler22(value);
	}

	public void Report10(Action value)
	{
		NotifyHandler13(value);
	}

	/// <summary>
	/// Reached only from Report3. Its null check and discard-on-failure work exactly as in the other
	/// helpers.
	/// </summary>
	private void NotifyHandler09(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	private void NotifyHandler10(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	public void Report11(Action value)
	{
		NotifyHandler03(value);
	}

	public void Report12(Action value)
	{
		NotifyHandler21(value);
	}

	private void NotifyHandler11(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	private void NotifyHandler12(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	/// <summary>
	/// Four public methods forward here, more than to any other helper. All four therefore share
	/// this null check, and a handler that throws when called from any of them is silenced in the
	/// same way.
	/// </summary>
	private void NotifyHandler13(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	private void NotifyHandler14(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	private void NotifyHandler15(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	private void NotifyHandler16(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	private void NotifyHandler17(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	private void NotifyHandler18(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	public void Report13(Action value)
	{
		NotifyHandler22(value);
	}

	private void NotifyHandler19(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	private void NotifyHandler20(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	public void Report14(Action value)
	{
		NotifyHandler19(value);
	}

	private void NotifyHandler21(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	public void Report15(Action value)
	{
		NotifyHandler31(value);
	}

	/// <summary>
	/// Three public methods route here: Report9, Report13 and Report37.
	/// </summary>
	private void NotifyHandler22(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	private void NotifyHandler23(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	public void Report16(Action value)
	{
		NotifyHandler18(value);
	}

	private void NotifyHandler24(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	public void Report17(Action value)
	{
		NotifyHandler02(value);
	}

	private void NotifyHandler25(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	/// <summary>
	/// Three public methods forward here. Because the field is read fresh on each call, values
	/// reported through any of them go to whatever handler is stored at that moment.
	/// </summary>
	private void NotifyHandler26(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	/// <summary>
	/// The IProgress&lt;T&gt; entry point. It returns as soon as Invoke returns or throws, so a
	/// slow handler holds up the reporting code, but a failing one cannot stop it.
	/// </summary>
	public void Report(Action value)
	{
		NotifyHandler03(value);
	}

	private void NotifyHandler27(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	public void Report18(Action value)
	{
		NotifyHandler11(value);
	}

	public void Report19(Action value)
	{
		NotifyHandler29(value);
	}

	private void NotifyHandler28(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	public void Report20(Action value)
	{
		NotifyHandler37(value);
	}

	private void NotifyHandler29(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	private void NotifyHandler30(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	public void Report21(Action value)
	{
		NotifyHandler49(value);
	}

	/// <summary>
	/// Entered from two public methods. A value reported twice, once through each, reaches Invoke
	/// twice, because no helper filters out duplicates.
	/// </summary>
	private void NotifyHandler31(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	private void NotifyHandler32(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	public void Report22(Action value)
	{
		NotifyHandler26(value);
	}

	private void NotifyHandler33(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	public void Report23(Action value)
	{
		NotifyHandler37(value);
	}

	private void NotifyHandler34(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	public void Report24(Action value)
	{
		NotifyHandler02(value);
	}

	public void Report25(Action value)
	{
		NotifyHandler13(value);
	}

	public void Report26(Action value)
	{
		NotifyHandler30(value);
	}

	public void Report27(Action value)
	{
		NotifyHandler23(value);
	}

	private void NotifyHandler35(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	private void NotifyHandler36(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	public void Report28(Action value)
	{
		NotifyHandler44(value);
	}

	public void Report29(Action value)
	{
		NotifyHandler02(value);
	}

	/// <summary>
	/// Entered from three public methods. It keeps the same rule as every other helper: the caller
	/// never sees an exception, whatever the handler does.
	/// </summary>
	private void NotifyHandler37(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	private void NotifyHandler38(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	private void NotifyHandler39(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	private void NotifyHandler40(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	private void NotifyHandler41(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	public void Report30(Action value)
	{
		NotifyHandler37(value);
	}

	public void Report31(Action value)
	{
		NotifyHandler39(value);
	}

	public void Report32(Action value)
	{
		NotifyHandler13(value);
	}

	private void NotifyHandler42(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	private void NotifyHandler43(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	public void Report33(Action value)
	{
		NotifyHandler03(value);
	}

	public void Report34(Action value)
	{
		NotifyHandler45(value);
	}

	/// <summary>
	/// Creates the handler eagerly, so a new instance can take reports straight away. The
	/// constructor takes no handler parameter, so code that wants a different target must assign
	/// the public field after construction.
	/// </summary>
	public DispatcherProgress()
	{
		Dispatcher = new Dispatcher();
	}

	public void Report35(Action value)
	{
		NotifyHandler15(value);
	}

	/// <summary>
	/// Reached only from Report28. It delivers the value on the calling thread and swallows any
	/// failure.
	/// </summary>
	private void NotifyHandler44(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	public void Report36(Action value)
	{
		NotifyHandler06(value);
	}

	/// <summary>
	/// Entered only through Report34, which reports through this helper with the same null check and
	/// silent failure handling as all the others.
	/// </summary>
	private void NotifyHandler45(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	private void NotifyHandler46(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	private void NotifyHandler47(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	public void Report37(Action value)
	{
		NotifyHandler22(value);
	}

	public void Report38(Action value)
	{
		NotifyHandler26(value);
	}

	public void Report39(Action value)
	{
		NotifyHandler18(value);
	}

	/// <summary>
	/// Forwards to NotifyHandler14, which no other public method uses. The outcome is still the
	/// same as for every other forwarder, because all helpers share one body.
	/// </summary>
	public void Report40(Action value)
	{
		NotifyHandler14(value);
	}

	private void NotifyHandler48(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	/// <summary>
	/// Reached only from Report21. With a null field it returns with no effect, and with a throwing
	/// handler it also returns normally, so that forwarder can never signal a failure to its caller.
	/// </summary>
	private void NotifyHandler49(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}

	private void NotifyHandler50(Action value)
	{
		Dispatcher handler = Dispatcher;
		if (handler != null)
		{
			// For example, if outside code has set the field to null, a call here does nothing.
			// Once the field holds a new instance again, the next call reaches that instance,
			// because the field is read on every call and never cached.
			try
			{
				handler.Invoke(value);
			}
			catch
			{
			}
		}
	}
}
