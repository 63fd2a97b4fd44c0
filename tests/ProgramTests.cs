using System;
using System.IO;
using System.Linq;
using Grades;
using Xunit;

// Average prints to the console, so no test runs beside these, which change the current directory and capture the console.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ProgramTests
{
	// Writes the named files into a new folder, starts the program there with an empty standard input,
	// and returns the folder, what the program printed and Results.csv (null when it wrote none).
	static (string Folder, string Output, string Results) Run(params string[] namesAndContents)
	{
		string folder = Directory.CreateTempSubdirectory().FullName;
		string previous = Directory.GetCurrentDirectory();
		for (int i = 0; i < namesAndContents.Length; i += 2)
			File.WriteAllText(Path.Combine(folder, namesAndContents[i]), namesAndContents[i + 1]);
		var output = new StringWriter();
		Console.SetIn(new StringReader(""));
		Console.SetOut(output);
		Directory.SetCurrentDirectory(folder);
		try
		{
			typeof(GradeManipulation).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
			string results = Path.Combine(folder, "Results.csv");
			return (folder, output.ToString(), File.Exists(results) ? File.ReadAllText(results) : null);
		}
		finally
		{
			Directory.SetCurrentDirectory(previous);
			Directory.Delete(folder, true);
		}
	}

	[Fact]
	public void ReportsEachClassAndWritesResults()
	{
		var run = Run("ClassA.csv", "Name,Grade\nAnn,80\nBob,0\nCid,61.9\n", "ClassB.csv", "Name,Grade\nDan,90\n", "Other.csv", "Name,Grade\nEve,x\n");

		Assert.Contains("Found " + Path.Combine(run.Folder, "ClassA.csv"), run.Output);
		Assert.Contains("Found " + Path.Combine(run.Folder, "ClassB.csv"), run.Output);
		Assert.DoesNotContain("Other.csv", run.Output);
		Assert.Contains("Average for Class is : 70", run.Output);
		Assert.Contains("Average for Class is : 90", run.Output);
		string[] lines = run.Results.Split(Environment.NewLine);
		Assert.Equal(4, lines.Length);
		Assert.Equal("Class:,Average:,Class Size:,Average Size:,", lines[0]);
		Assert.Equal(new[] { "ClassA,70,3,2", "ClassB,90,1,1" }, lines[1..3].OrderBy(line => line));
		Assert.Equal("Highest Average Class:,ClassB", lines[3]);
	}

	[Fact]
	public void SaysSoAndWritesNothingWithoutClassFiles()
	{
		var run = Run("Other.csv", "Name,Grade\nEve,50\n");

		Assert.Contains("Must have at least one file.", run.Output);
		Assert.Null(run.Results);
	}
}
