// Stand-in for the analytics utilities, not their code: no event is sent; it prints what it is
// asked.
using System;

public static class AGameUtils
{
	public static void initAnalytics() { Console.WriteLine("Analytics started"); }
	public static void LogAnalyticEvent(string eventName) { Console.WriteLine("Analytics event: " + eventName); }
}
