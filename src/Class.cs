using System;
using System.IO;
using System.Collections.Generic;
using System.Threading;

namespace Grades
{
	public class GradeManipulation
	{
		public static Tuple<int, int> Average(List<int> grades)
		{
			int gradesTotal = 0;
			int EmptiesCounter = 0;
			for (int count = 0; count < grades.Count; count++)
			{
				gradesTotal += grades[count];
				if (grades[count] == 0)
				{ EmptiesCounter++; }
			}
			// Zero grades count as empty: they add nothing to the total and are left out of the
			// divisor, so 80, 0, 60 gives 140 / 2 = 70. Integer division truncates. If every grade
			// is zero, this throws DivideByZeroException.
			int gradesAverage = gradesTotal / (grades.Count - EmptiesCounter);
			Console.WriteLine("Average for Class is : {0}", gradesAverage);
			return Tuple.Create(gradesAverage, EmptiesCounter);
		}

		//returns a list of grades out of a generic student list
		public static List<int> getGrades(List<string> classes)
		{
			List<int> grades = new List<int>();
			// An empty file throws here because there is no title row to remove.
			classes.RemoveRange(0, 1); //removes column titles

			for (int i = 0; i <= classes.Count - 1; i++)
			{
				// Parses everything after the first comma and truncates toward zero, so "Ann,87.9"
				// gives 87. A blank or non-numeric grade throws FormatException.
				grades.Add((int)double.Parse(classes[i].Remove(0, classes[i].IndexOf(',') + 1)));
			}
			return grades;
		}
	}



	class Program
	{
		static void Main(string[] args)
		{
			var fileNames = new List<string>();

			string directory = Directory.GetCurrentDirectory();

			string[] files = Directory.GetFiles(directory, "Class*.csv");


			foreach (string file in files)
				Console.WriteLine("Found {0}", file);

			foreach (string file in files)
				fileNames.Add(Path.GetFileName(file));

			Console.WriteLine(files);
		   	
		   	//checks for at least 1 filename in the files list
		   	if (fileNames.Count == 0)
		   	{
		   		Console.WriteLine("Must have at least one file.");
		   		Console.ReadLine();
		   	}
		   	else
		   	{
		   		var final = new System.Text.StringBuilder();

				//sets column titles
				final.Append("Class:,");
				final.Append("Average:,");
				final.Append("Class Size:,");
				final.Append("Average Size:,");

		   		int currentHighestAverage = 0;
				var currentHighestName = new System.Text.StringBuilder();

		   		for (int count = 0; count <= fileNames.Count - 1; count++)
		   		{
					//creates a generic student list
					var StudentData = new List<string>();

					try
					{
						// The bare file name resolves against the working directory, which is the
						// folder that was searched.
						StudentData.AddRange(File.ReadAllLines(fileNames[count]));
					}
					catch (FileNotFoundException)
					{
						Console.WriteLine("File could not be found. Please ensure file(s) exist.");
						Thread.Sleep(2000);
						return;
					}

					List<int> classList = GradeManipulation.getGrades(StudentData);

					Tuple<int, int> calcGrades = GradeManipulation.Average(classList);
					int averageGrade = calcGrades.Item1;
					int emptyGrades = calcGrades.Item2;

		   			//next class
		   			final.AppendLine();

					//outputs class name
					final.Append(fileNames[count].Substring(0, fileNames[count].IndexOf('.'))); //Substring gets the text before the displayed index in the parameter
					final.Append(",");

					//outputs class grade average
					final.Append(averageGrade);
					final.Append(",");

					//outputs class size
					final.Append(classList.Count);
					final.Append(",");

					//outputs class average size
					final.Append(classList.Count - emptyGrades);

					//sets the highest average out of all selected .csv's
					if (averageGrade > currentHighestAverage)
					{
						currentHighestAverage = averageGrade;
						currentHighestName.Clear();
						currentHighestName.Append(fileNames[count]);
					}
		   		}
		   		//adds an empty line, sets highest class name then saves result file
		   		final.AppendLine();

				final.Append("Highest Average Class:,");
				final.Append(currentHighestName.ToString().Substring(0, currentHighestName.ToString().IndexOf('.'))); //converts stringbuilder to string

				// This name doesn't match "Class*.csv", so a later run won't read it back in. Each
				// run overwrites it.
				string fileName = "Results.csv";

				File.WriteAllText(fileName, final.ToString());

		   		Console.ReadLine();
		   	}
		}
	}
}
