/*
 * Classes a device as a TV or TV box when its Linux battery capacity file can't be read or parsed,
 * using GetBatteryLevel's -1 fallback.
 */
using System.IO;
using UnityEngine;

public class DeviceTypeTool
{
	public static bool IsTVOrTVBox()
	{
		if(GetBatteryLevel() == -1)
		{
			return true;
		}
		return false;
	}

	private static int GetBatteryLevel(){
		try{
			string batteryInfo = File.ReadAllText("/sys/class/power_supply/battery/capacity");
			return int.Parse(batteryInfo);
		}catch(System.Exception e){
			Debug.Log("Failed to read battery power; "+e.Message);
		}
		return -1;
	}
}
