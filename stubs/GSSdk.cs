// Stand-in for the GSSdk ad SDK, which is not rebuilt here: it shows no ad and prints what was asked.
using System;

public class GSSdk
{
	public static GSSdk Instance = new GSSdk ();
	public void ShowBanner () => Console.WriteLine ("ad: banner shown");
	public void HideBanner () => Console.WriteLine ("ad: banner hidden");
	public void ShowSequence (int index) => Console.WriteLine ("ad: sequence " + index);
}
