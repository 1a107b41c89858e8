/*
 * Holds the credit reward for each of the seven daily slots, indexed 0 to 6.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameVariable  {

	public static List<int> daylyBonuces = new List<int>(new int[] {100,150,200,250,300,350,500});
}
