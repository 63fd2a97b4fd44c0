/*
 * Tests for how GradeManipulation turns CSV lines into whole-number grades and averages them,
 * including the inputs that throw.
 */
using System;
using System.Collections.Generic;
using Grades;
using Xunit;

public class GradeManipulationTests
{
	[Fact]
	public void GetGradesDropsTitleRowAndTruncatesTheTextAfterTheFirstComma()
	{
		var lines = new List<string> { "Name,Grade", "Ann,87.9", "Bob,0", "Cid,-3.7" };

		Assert.Equal(new List<int> { 87, 0, -3 }, GradeManipulation.getGrades(lines));
	}

	[Fact]
	public void AverageLeavesZerosOutOfTheDivisorTruncatesAndCountsThem()
	{
		// Worked example: the zero is left out, so (80 + 61) / 2 = 70.5 truncates to 70, and the
		// tuple's 1 counts that one zero.
		Assert.Equal(Tuple.Create(70, 1), GradeManipulation.Average(new List<int> { 80, 0, 61 }));
	}

	[Fact]
	public void AllZeroGradesNoLinesAndBlankGradesThrow()
	{
		Assert.Throws<DivideByZeroException>(() => GradeManipulation.Average(new List<int> { 0, 0 }));
		Assert.Throws<ArgumentException>(() => GradeManipulation.getGrades(new List<string>()));
		// The grade text after the comma is empty.
		Assert.Throws<FormatException>(() => GradeManipulation.getGrades(new List<string> { "Name,Grade", "Ann," }));
	}
}
