/*
 * Drives the engine's background worker through init, two work runs and term with a simple
 * binarize operator. It checks the order of the events raised, the item counters and the collected
 * messages. Worker records the name of each event declared by the worker class in a blocking
 * collection. Until takes names from it up to an expected last event, so every test compares exact
 * sequences.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using RecoStar;
using RecoStar.Parameter.Imaging;
using RecoStar.Runtime;
using Xunit;

public class RecoStarWorkerTests
{
	/// <summary>
	/// Builds a blank 40 by 30 PNG in memory and rewinds it so the loader reads from the first
	/// byte. The first test checks width 40 on the output.
	/// </summary>
	internal static MemoryStream Png()
	{
		var stream = new MemoryStream();
		using (var bitmap = new Bitmap(40, 30))
			bitmap.Save(stream, ImageFormat.Png);
		stream.Position = 0;
		return stream;
	}

	/// <summary>
	/// Aborts as soon as a thread attaches, so the work run stops before finishing.
	/// </summary>
	class Aborter : ProgressHandler
	{
		public override void OnAttachThread(ProgressInfo info) => POperator.Abort();
		public override void OnProgress(ProgressInfo info) { }
		public override void OnDetachThread(ProgressInfo info) { }
	}

	// Every event of the worker, by name, in the order it is raised.
	static BackgroundWorker Worker(BlockingCollection<string> events)
	{
		var worker = new BackgroundWorker();
		foreach (var e in typeof(BackgroundWorker).GetEvents().Where(e => e.DeclaringType == typeof(BackgroundWorker)))
			e.AddEventHandler(worker, new EventHandler((sender, args) => events.Add(e.Name)));
		return worker;
	}

	/// <summary>
	/// Takes events until the latest one equals last, waiting up to ten seconds for each. A timeout
	/// fails with the names seen so far. Events raised after last stay queued for the next call.
	/// </summary>
	static List<string> Until(BlockingCollection<string> events, string last)
	{
		var seen = new List<string>();
		while (seen.LastOrDefault() != last)
		{
			Assert.True(events.TryTake(out string e, 10000), "timed out after " + string.Join(" ", seen));
			seen.Add(e);
		}
		return seen;
	}

	[Fact]
	public void WorkerInitsWorksTwoItemsAndTermsRaisingItsEventsInOrder()
	{
		var events = new BlockingCollection<string>();
		using (BackgroundWorker worker = Worker(events))
		{
			worker.InitAsync(BinarizeSimpleOperator.FromString("<BinarizeSimpleOperator Name='B'/>"));
			Assert.Equal(new[] { "DoInit", "ProgressChanged", "InitCompleted" }, Until(events, "InitCompleted"));
			Assert.False(worker.IsBusy);
			for (int i = 1; i <= 2; i++)
			{
				worker.WorkAsync(PImageWorkItem.LoadFromMemoryStream(Png()));
				Assert.Equal(new[] { "DoWork", "ProgressChanged", "WorkCompleted" }, Until(events, "WorkCompleted"));
				// After the i-th work call, both the item count and the completed count equal i.
				Assert.Equal(new[] { i, i }, new[] { worker.WorkItemCount, worker.WorkItemsCompleted });
				Assert.Equal(40, ((PImageWorkItem)worker.Operator.OutputWorkItem).PixelWidth);
			}
			worker.TermAsync();
			Assert.Equal(new[] { "DoTerm", "TermCompleted" }, Until(events, "TermCompleted"));
			Assert.Empty(worker.GetMessages());
			Assert.Equal(BackgroundState.Idle, worker.State);
		}
	}

	[Fact]
	public void FailedInitRaisesProgressFailedWithItsMessages()
	{
		var events = new BlockingCollection<string>();
		using (BackgroundWorker worker = Worker(events))
		{
			worker.InitAsync(POperator.FromString("<batchprocess:MultipleImageReadOperator Name='R' FileName='RecoStarNoSuchFile.tif'/>"));
			// ProgressFailed comes first, ahead of ProgressChanged and InitCompleted. The single
			// message holds both the error and its source operator.
			Assert.Equal(new[] { "DoInit", "ProgressFailed", "ProgressChanged", "InitCompleted" }, Until(events, "InitCompleted"));
			Assert.Equal("Error FileError (6) : The image file 'RecoStarNoSuchFile.tif' does not exist.\r\nSource <MultipleImageReadOperator> R",
				Assert.Single(worker.GetMessages()));
		}
	}

	[Fact]
	public void AbortDuringWorkRaisesWorkCanceled()
	{
		var events = new BlockingCollection<string>();
		var aborter = new Aborter();
		using (BackgroundWorker worker = Worker(events))
		{
			worker.InitAsync(BinarizeSimpleOperator.FromString("<BinarizeSimpleOperator Name='B'/>"));
			Until(events, "InitCompleted");
			// The handler is registered only after init completes, so only the work run meets the
			// abort. Unregister in finally removes it even when an assertion fails.
			aborter.Register();
			try
			{
				worker.WorkAsync(PImageWorkItem.LoadFromMemoryStream(Png()));
				Assert.Equal(new[] { "DoWork", "ProgressChanged", "WorkCanceled" }, Until(events, "WorkCanceled"));
			}
			finally
			{
				aborter.Unregister();
			}
		}
	}
}
