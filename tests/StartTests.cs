using System;
using System.IO;
using Xunit;

public class StartTests : Play {
	// The program as a user starts it: lines on standard input, the GUI on standard output.
	static string Run(string input) {
		TextWriter before = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Console.SetIn(new StringReader(input));
		try {
			typeof(Scenes).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
		} finally {
			Console.SetOut(before);
		}
		return output.ToString();
	}

	[Fact]
	public void ProgramOpensOnTheSplashThenShowsTheTitleMenuAndItsPlayButtonLeadsToTheLevelSelect() {
		// Each line's output ends with its status line.
		string[] shown = Run("1\n330\n1 click=200,555\n1\n").Split("scene scene_");
		Assert.Contains("\"A Jordan Placeholder Game\"", shown[0]);
		Assert.StartsWith("Splash", shown[1]);
		Assert.Contains("button \"Play\" at (125, 540, 150, 30)", shown[1]);
		Assert.Contains("button \"Options\"", shown[1]);
		Assert.Contains("button \"About\"", shown[1]);
		Assert.StartsWith("Main playing False topMenu False", shown[3]);
		Assert.Contains("label \"0 Levels Completed\"", shown[3]);
		Assert.Contains("button \"Back\"", shown[3]);
	}
}
