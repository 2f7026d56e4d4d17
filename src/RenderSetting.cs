using UnityEngine;

/// <summary>
/// Only stores values; nothing here applies them.
/// </summary>
public class RenderSetting : MonoBehaviour {
	#region global render
	//对象全局属性
	public Color ambientLight;         			//环境光颜色
	//摄影机全局属性
	public Color fogColor;
	public bool  fogEnable = true;				//雾效
	public FogMode fogMode = FogMode.ExponentialSquared;	//雾密度计算函数
	/// <summary>
	/// Density affects only Exponential and ExponentialSquared fog, not Linear.
	/// </summary>
	public float fogDensity = 0.02f;	
	#endregion
	
	void Awake () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	
	
}
