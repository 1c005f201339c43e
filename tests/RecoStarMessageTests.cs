/*
 * Checks how library messages and progress reach user handlers. Registered MessageHandler and
 * ProgressHandler subclasses record what they receive, and a refused enum value, an operator run
 * and a failed load are used to trigger them. Internal formatter and collection types are reached
 * by reflection to check the text built from messages and which message is picked as the worst.
 * Unregistering stops delivery, and Boot is checked to start the library only once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using RecoStar;
using RecoStar.Parameter;
using RecoStar.Parameter.Imaging;
using RecoStar.Parameter.Recognition;
using Xunit;

public class RecoStarMessageTests
{
	/// <summary>
	/// Keeps every delivered message in arrival order.
	/// </summary>
	class Collector : MessageHandler
	{
		public readonly List<Message> Messages = new List<Message>();
		public override void OnMessage(Message message) => Messages.Add(message);
	}

	/// <summary>
	/// Records each progress callback as its kind plus the operator's name.
	/// </summary>
	class Progress : ProgressHandler
	{
		public readonly List<string> Calls = new List<string>();
		public override void OnAttachThread(ProgressInfo info) => Calls.Add("attach " + info.Name);
		public override void OnProgress(ProgressInfo info) => Calls.Add("progress " + info.Name);
		public override void OnDetachThread(ProgressInfo info) => Calls.Add("detach " + info.Name);
	}

	static readonly Assembly Wrapper = typeof(PObject).Assembly;

	// MessageFormater and MessageCollection are internal to the wrapper.
	static object Format(string method, params object[] args) =>
		Wrapper.GetType("RecoStar.MessageFormater").GetMethod(method).Invoke(null, args);

	/// <summary>
	/// Builds the internal collection through its non-public constructor and adds the messages in
	/// the given order.
	/// </summary>
	static object Collection(IEnumerable<Message> messages)
	{
		object c = Activator.CreateInstance(Wrapper.GetType("RecoStar.MessageCollection"), true);
		foreach (Message m in messages)
			c.GetType().GetMethod("Add").Invoke(c, new object[] { m });
		return c;
	}

	/// <summary>
	/// Calls the non-public Message constructor, passing an empty string as its last argument.
	/// </summary>
	static Message Message(EMessageCategory category, EMessageId id, string description, string sourceClassName = "") =>
		(Message)Activator.CreateInstance(typeof(Message), BindingFlags.Instance | BindingFlags.NonPublic, null,
			new object[] { category, id, description, sourceClassName, "" }, null);

	/// <summary>
	/// Parses a whole project so the enum sits under P/Operator/Fields/B0, which gives the message
	/// its source path.
	/// </summary>
	static PEnum SpotFilter() => (PEnum)((BarCodeField)((PRecoOperatorCollection)PProject.FromString(
		"<_Project Name='P'><FormOperator Name='Operator'><RecoOperatorCollection Name='Fields'><BarCodeField Name='B0' SpotFilter='1'/>" +
		"</RecoOperatorCollection></FormOperator></_Project>").Operator["Fields"])["B0"])["SpotFilter"];

	[Fact]
	public void RefusedValueReachesTheRegisteredHandlerAndIsFormatted()
	{
		var handler = new Collector();
		Assert.True(handler.Register());
		Assert.NotNull(((FullPageOperator)POperator.FromString("<FullPageOperator Name='Page'/>")).InsertFullPageField());
		// A successful insert posts nothing to the handler.
		Assert.Empty(handler.Messages);
		PEnum spot = SpotFilter();
		// The refused value both throws and sends exactly one message.
		Assert.Throws<PropertyException>(() => spot.Value = 7);
		Message m = Assert.Single(handler.Messages);
		const string Text = "Parameter 'SpotFilter' (Enum): 7 is no element of this enumeration.";
		Assert.Equal(new object[] { EMessageCategory.Error, EMessageId.InvalidValue, Text, "Enum", "P/Operator/Fields/B0/SpotFilter" },
			new object[] { m.Category, m.MessageId, m.Description, m.SourceClassName, m.SourcePath });
		Assert.Equal("Category = Error MessageId = InvalidValue Description = '" + Text + "' SourceClassName = 'Enum'", m.ToString());

		object messages = Collection(handler.Messages);
		string formatted = "Error InvalidValue (5) : " + Text + "\r\nSource <Enum> P/Operator/Fields/B0/SpotFilter";
		// GetFormatedMessage ends each message with a blank line, while GetMessageList holds the
		// bare text.
		Assert.Equal(formatted + "\r\n\r\n", Format("GetFormatedMessage", messages));
		Assert.Equal(new List<string> { formatted }, Format("GetMessageList", messages));
		// The last two arguments are by-reference outputs. Invoke writes their new values back
		// into this array, and the assertion after the call reads them from there.
		object[] args = { messages, EMessageCategory.Ok, EMessageId.None };
		Assert.Equal(formatted + "\r\n\r\n", Format("GetFormattedErrorInfo", args));
		Assert.Equal(new object[] { EMessageCategory.Error, EMessageId.InvalidValue }, new[] { args[1], args[2] });

		// After unregistering, a refusal still throws but nothing reaches the handler, and a
		// second Unregister reports false.
		Assert.True(handler.Unregister());
		Assert.Throws<PropertyException>(() => spot.Value = 8);
		Assert.Single(handler.Messages);
		Assert.False(handler.Unregister());
	}

	[Fact]
	public void ErrorInfoKeepsTheFirstOfTheWorstCategoryAndFormatsUpToIt()
	{
		// The text runs up to and including the first Error. The second Error and the later
		// Information message are left out, and the Ok entry is written without a category or
		// number.
		var messages = Collection(new[] {
			Message(EMessageCategory.Ok, EMessageId.MethodBegin, "Init"),
			Message(EMessageCategory.Warning, EMessageId.FileError, "w", "C"),
			Message(EMessageCategory.Error, EMessageId.UnknownClass, "e1"),
			Message(EMessageCategory.Error, EMessageId.InvalidValue, "e2"),
			Message(EMessageCategory.Information, EMessageId.MethodEnd, "Init") });
		object[] args = { messages, EMessageCategory.Ok, EMessageId.None };
		Assert.Equal("MethodBegin Init\r\nSource <> \r\n\r\nWarning FileError (6) : w\r\nSource <C> \r\n\r\n" +
			"Error UnknownClass (4) : e1\r\nSource <> \r\n\r\n", Format("GetFormattedErrorInfo", args));
		// The outputs name the first message of the worst category, not the last.
		Assert.Equal(new object[] { EMessageCategory.Error, EMessageId.UnknownClass }, new[] { args[1], args[2] });

		// Incoming output values are ignored: with only an Ok message the text is empty, and the
		// outputs are reset to Ok and None.
		args = new object[] { Collection(new[] { Message(EMessageCategory.Ok, EMessageId.MethodEnd, "Init") }), EMessageCategory.Error, EMessageId.Error };
		Assert.Equal("", Format("GetFormattedErrorInfo", args));
		Assert.Equal(new object[] { EMessageCategory.Ok, EMessageId.None }, new[] { args[1], args[2] });
		// ToString leaves out SourceClassName when it is empty.
		Assert.Equal("Category = Ok MessageId = MethodEnd Description = 'Init'", Message(EMessageCategory.Ok, EMessageId.MethodEnd, "Init").ToString());
	}

	[Fact]
	public void ProgressHandlerHearsAnOperatorWorkUntilUnregistered()
	{
		var progress = new Progress();
		Assert.True(progress.Register());
		BinarizeSimpleOperator op = BinarizeSimpleOperator.FromString("<BinarizeSimpleOperator Name='B'/>");
		var image = PImageWorkItem.LoadFromMemoryStream(RecoStarWorkerTests.Png());
		// One Work call yields exactly one attach, one progress and one detach, each named after
		// the operator.
		Assert.True(op.CheckRequirements() && op.Init() && op.Work(image, false));
		Assert.Equal(new[] { "attach B", "progress B", "detach B" }, progress.Calls);
		Assert.True(progress.Unregister());
		// Work still succeeds after unregistering, but no further callbacks are recorded.
		Assert.True(op.Work(image, false));
		Assert.Equal(3, progress.Calls.Count);
	}

	[Fact]
	public void BootStartsTheLibraryOnce()
	{
		var handler = new Collector();
		// A directory that does not exist makes Boot fail and leaves the library unloaded.
		Assert.False(GlobalFunctions.Boot(Path.Combine(Path.GetTempPath(), "RecoStarNoSuchDirectory"), handler));
		Assert.False(GlobalFunctions.IsLoaded());
		Assert.True(GlobalFunctions.Boot(Path.GetTempPath(), handler));
		Assert.True(GlobalFunctions.IsLoaded());
		Assert.EndsWith(Path.GetTempPath(), GlobalFunctions.QueryLibraryPath());
		// Once the library is loaded, a second Boot fails even with a new handler.
		Assert.False(GlobalFunctions.Boot(Path.GetTempPath(), new Collector()));
		Assert.Null(InternalFunctions.LoadFromFile("RecoStarNoSuchFile.xml"));
		// The missing file is reported as a single FileError to the handler given to the
		// successful Boot.
		Assert.Equal(EMessageId.FileError, Assert.Single(handler.Messages).MessageId);
		handler.Unregister();
	}
}
