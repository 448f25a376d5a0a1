/*
 * Builds a text dump of device, graphics, operating system, processor and feature-support
 * properties from Unity's SystemInfo and shows it in an IMGUI text area that covers the screen.
 */
using UnityEngine;

/// <summary>查看设备属性信息</summary>
public class ZZSystemInfo : MonoBehaviour
{
	
	
	/// <summary>
	/// Runs on every GUI event, so the string is rebuilt each time, and TextArea's return value is
	/// discarded, so typed edits are lost on the next call.
	/// </summary>
	void OnGUI()
	{
		string info = string.Empty;
		
		info += "\n deviceModel:" + SystemInfo.deviceModel;
		info += "\n deviceName:" + SystemInfo.deviceName;	
		info += "\n deviceType:" + SystemInfo.deviceType;	
		info += "\n ";
		info += "\n graphicsDeviceID:" + SystemInfo.graphicsDeviceID;
		info += "\n graphicsDeviceName:" + SystemInfo.graphicsDeviceName;
		info += "\n graphicsDeviceVendor:" + SystemInfo.graphicsDeviceVendor;
		info += "\n graphicsMemorySize:" + SystemInfo.graphicsMemorySize;
		info += "\n graphicsPixelFillrate:" + SystemInfo.graphicsPixelFillrate;
		info += "\n graphicsShaderLevel:" + SystemInfo.graphicsShaderLevel;
		info += "\n ";
		info += "\n operatingSystem:" + SystemInfo.operatingSystem;
		info += "\n processorType:" + SystemInfo.processorType;
		info += "\n processorCount:" + SystemInfo.processorCount;
		info += "\n ";
		info += "\n supportedRenderTargetCount:" + SystemInfo.supportedRenderTargetCount;
		info += "\n supports3DTextures:" + SystemInfo.supports3DTextures;
		info += "\n supportsComputeShaders:" + SystemInfo.supportsComputeShaders;
		info += "\n supportsShadows:" + SystemInfo.supportsShadows;
		
		// Subtracting 20 from the screen size leaves a 10-pixel margin on every side.
		GUI.TextArea(new Rect(10, 10, Screen.width - 20,Screen.height - 20), info);
	}
}
