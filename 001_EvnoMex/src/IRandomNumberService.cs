/*
 * Random number source with float and int Range overloads, each taking a min and a max.
 */
using System;
using UnityEngine;

public interface IRandomNumberService {

	float Range(float min, float max);

	int Range(int min, int max);
}
