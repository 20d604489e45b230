/*
 * Plain data record pairing a Building with two integers, owned and maxLevel.
 */
using UnityEngine;

class BuildingInfo
{
  public int owned;
  public int maxLevel; 
  public Building building;
}
