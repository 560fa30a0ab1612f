/*
 * Inspector-editable record for one environment: flags, scene object, prefab and value.
 */
using UnityEngine;

	[System.Serializable]
	public class gcEnvironmentHandling
	{
		public string 		_EnvironmentName;
		public bool			_isAvailable;
		public bool			_isSelected;
		public GameObject 	_Environment;
		public GameObject 	_EnvironmentPrefab;
		public int 			_EnvironmentValue;
	}
