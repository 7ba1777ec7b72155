/*
 * The tests run the application through Application.Run and then check what it left behind: the
 * chart on the page after start-up, the report written for an exception posted to the dispatcher,
 * and the theme resource that Helper.FindResource returns.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SilverlightApplication1;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Charting;
using Xunit;

// These tests share the one dispatcher, so they stay in one class and never run at once.
public class AppTests
{
    [Fact]
    public void StartShowsThirteenLineSeriesOfFifteenPoints()
    {
        App app = new App();
        // The written tree is discarded; the test reads the root visual's objects directly.
        app.Run(new StringWriter());

        Page page = (Page)app.RootVisual;
        RadChart chart = (RadChart)page.FindName("RadChart1");
        // The chart must be a child of the grid, not just findable by name.
        Assert.Contains(chart, ((Grid)page.FindName("LayoutRoot")).Children);
        Assert.Equal(13, chart.Series.Count);
        foreach (DataSeries series in chart.Series)
        {
            Assert.True(series.Definition.ShowItemLabels && series.Definition.ShowItemToolTips);
            // Each series has 15 points with X values 0 through 14, in order.
            Assert.Equal(Enumerable.Range(0, 15).Select(i => (double)i), series.Select(point => point.XValue));
            Assert.All(series, point => Assert.InRange(point.YValue, 10, 99));
        }
        // Fixed Y values pin the page's data: the first three points of the first series and the
        // first point of the thirteenth.
        Assert.Equal(new double[] { 33, 19, 12 }, chart.Series[0].Take(3).Select(point => point.YValue));
        Assert.Equal(68, chart.Series[12][0].YValue);
    }

    [Fact]
    public void UnhandledExceptionIsReportedToThePageAndTheApplicationGoesOn()
    {
        App app = new App();
        app.Startup += delegate
        {
            // The exception is thrown from a posted action, so it reaches the handler while Run
            // drains the queue, after Startup has returned.
            Deployment.Current.Dispatcher.BeginInvoke(delegate { throw new InvalidOperationException("a \"b\"\r\nc"); });
        };
        bool exited = false;
        app.Exit += delegate { exited = true; };
        StringWriter error = new StringWriter();
        TextWriter standardError = Console.Error;
        // Standard error is redirected because the report arrives as a script passed to
        // HtmlWindow.Eval, which writes it there.
        Console.SetError(error);
        try
        {
            app.Run(new StringWriter());
        }
        finally
        {
            Console.SetError(standardError);
        }

        string report = error.ToString();
        // The message a "b", a CRLF, then c must appear as a 'b'\nc: double quotes become single
        // quotes and the line break becomes a \n escape inside the script string, followed by the
        // stack trace.
        Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight 2 Application a 'b'\\nc   at ", report);
        // Equal first and last positions mean the error script was written exactly once.
        Assert.Equal(report.IndexOf("throw new Error("), report.LastIndexOf("throw new Error("));
        // Exit still fires, so the handled exception did not end Run.
        Assert.True(exited);
    }
}

public class HelperTests
{
    [Fact]
    public void FindResourceReturnsTheThemesResourceOrDefault()
    {
        LineSeriesDefinition definition = Helper.FindResource<LineSeriesDefinition>("LineSeriesDefinition");
        Assert.True(definition.ShowItemLabels);
        Assert.False(definition.ShowItemToolTips);
        // A key missing from the resources gives null rather than an exception.
        Assert.Null(Helper.FindResource<LineSeriesDefinition>("NoSuchKey"));
    }
}
