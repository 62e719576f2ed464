/*
 * Two kinds of destination point: dirt loading and dirt unloading.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;

[Serializable]
public enum DestinationPointType
{
	ObjectiveTypeDirtLoad,
	ObjectiveTypeDirtUnload
}
