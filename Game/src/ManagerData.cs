/*
 * Holds one Data value that pairs a version string with a description.
 */
using UnityEngine;



public class ManagerData
{
	public Data info;
 
    public struct  Data  
	{ 
		//版本号
		public string version;

        //说明
        public string description;

	}
 
}
