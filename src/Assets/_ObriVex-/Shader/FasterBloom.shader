Shader "Custom/Other/FasterBloom"
{
	Properties
	{
		_Mask ("Mask", 2D) = "white" {}
	}
	CGINCLUDE
	#include "UnityCG.cginc"
	sampler2D _MainTex, _BloomTex, _Mask;
	fixed4 _Color;
	float _Intensity;
	fixed4 bright(v2f_img i) : SV_Target
	{
		fixed3 c = max(tex2D(_MainTex, i.uv).rgb - 0.5, 0) * _Color.rgb * _Intensity;
		return fixed4(c * tex2D(_Mask, i.uv).r, 1);
	}
	fixed4 combine(v2f_img i) : SV_Target
	{
		return tex2D(_MainTex, i.uv) + tex2D(_BloomTex, i.uv);
	}
	ENDCG
	SubShader
	{
		ZTest Always Cull Off ZWrite Off
		Pass
		{
			CGPROGRAM
			#pragma vertex vert_img
			#pragma fragment bright
			ENDCG
		}
		Pass
		{
			CGPROGRAM
			#pragma vertex vert_img
			#pragma fragment combine
			ENDCG
		}
	}
}
