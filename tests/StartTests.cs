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
	public void ProgramOpensOnTheSplashThenShowsTheTitleMenuAndItsPlayButtonLeadsToTheLevelSelectWhereALevelIsChosen() {
		// Each line's output ends with its status line.
		string[] shown = Run("1\n330\n1 click=200,555\n100\n1 right\n30\n1 return\n1\n").Split("scene scene_");
		Assert.Contains("\"A Jordan Placeholder Game\"", shown[0]);
		Assert.StartsWith("Splash", shown[1]);
		Assert.Contains("button \"Play\" at (125, 540, 150, 30)", shown[1]);
		Assert.Contains("button \"Options\"", shown[1]);
		Assert.Contains("button \"About\"", shown[1]);
		Assert.StartsWith("Main playing False topMenu False", shown[3]);
		Assert.Contains("label \"0 Levels Completed\"", shown[3]);
		Assert.Contains("button \"Back\"", shown[3]);
		// The old level is gone on the step that chooses level 2, and the new one is there on the next.
		Assert.StartsWith("Main playing False topMenu False level 2 camera", shown[7]);
		Assert.Contains("level 2 player (0.00, 1.00, -5.00)", shown[8]);
	}
}
