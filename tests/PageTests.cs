/*
 * Runs the whole program through Host.Main with scripted console input and compares the printed
 * list contents. Each run prints the three lists once at start and again after every input line. A
 * moved value therefore shows as gone from its source list and appended to treeView1, while a
 * refused drop reprints the start state. The last test calls Host.Run directly, so the thrown
 * exception goes to a fresh App and its report is read from the error console.
 */
using System;
using System.IO;
using RadDragAndDropManagerDropQueryExample;
using Xunit;

// The tests redirect the console, so they stay in one class and do not run in parallel.
public class PageTests
{
    private const string Start = "gridView: 0 1 2 3 4 5 6 7 8 9\ntreeView: 0 100 200 300 400 500 600 700 800 900\ntreeView1: 0 10 20 30 40 50 60 70 80 90\n";

    private static string Run(string input)
    {
        StringWriter output = new StringWriter();
        Console.SetIn(new StringReader(input));
        Console.SetOut(output);
        Host.Main();
        return output.ToString();
    }

    [Fact]
    public void StartShowsTheThreeLists()
    {
        Assert.Equal(Start, Run(""));
    }

    [Theory]
    [InlineData("3 gridView treeView1", "cue: 3\ngridView: 0 1 2 4 5 6 7 8 9\ntreeView: 0 100 200 300 400 500 600 700 800 900\ntreeView1: 0 10 20 30 40 50 60 70 80 90 3\n")]
    [InlineData("300 treeView treeView1", "cue: 300\ngridView: 0 1 2 3 4 5 6 7 8 9\ntreeView: 0 100 200 400 500 600 700 800 900\ntreeView1: 0 10 20 30 40 50 60 70 80 90 300\n")]
    public void DropOnTreeView1MovesTheValue(string line, string after)
    {
        Assert.Equal(Start + after, Run(line));
    }

    [Theory]
    [InlineData("5 gridView treeView")]
    [InlineData("0 gridView treeView1")]
    [InlineData("x gridView treeView1")]
    public void RefusedDropChangesNoList(string line)
    {
        // Only the final reprint is checked, so a cue or usage line printed before it does not
        // matter, but every list must still match Start. For "x gridView treeView1", no list holds
        // x, so Host presses on gridView itself instead of on a row.
        Assert.EndsWith("\n" + Start, Run(line));
    }

    [Fact]
    public void UnhandledErrorReachesThePage()
    {
        StringWriter error = new StringWriter();
        Console.SetError(error);
        Host.Run(new App(), () => throw new Exception("say \"hi\" C:\\x\r\nend"));
        // The expected text shows the message's double quotes turned into single quotes and its
        // CRLF into a lone newline before the page's script reports it.
        Assert.StartsWith("Uncaught Error: Unhandled Error in Silverlight Application say 'hi' C:\\x\nend   at ", error.ToString());
    }
}
