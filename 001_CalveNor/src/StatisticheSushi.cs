using System;
using System.Collections.Generic;

/// <summary>
/// The sushi game's record: the accuracy reached before each mistake, by the mistake's number.
/// </summary>
[Serializable]
public class StatisticheSushi
{
	public Dictionary<int, float> errori = new Dictionary<int, float>();
}
