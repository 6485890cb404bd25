/*
 * Runs each rendered camera frame through m_Mat as a full-screen effect, feeding it the static
 * vortex settings that any other code can change. Start turns the component off when image effects
 * are unsupported. While vortexActive is false, the center is reset to (-2, -2) every frame, and
 * the blit still runs.
 */
using UnityEngine;

public class VortexEffect : MonoBehaviour {
    public Material m_Mat;
    [Range(0.05f, 0.3f)]
    public float m_Form = 0.2f;

    //--you don't need to set it
    public static bool vortexActive;
    public static Vector3 vortexCenter;
    public static float vortexDarkRange = 0.2f;
    public static float vortexDistortion = -1.8f;


    void Start()
    {
        if (!SystemInfo.supportsImageEffects)
        {
            enabled = false;
            return;
        }
    }



    void OnRenderImage(RenderTexture sourceTexture, RenderTexture destTexture)
    {
        if(vortexActive==false)
        {
            vortexCenter = new Vector3(-2, -2, 0);
        }
        

        //中心点位置
        m_Mat.SetVector("_Center", vortexCenter);
        //比例系数
        m_Mat.SetFloat("_DarkRange", vortexDarkRange);
        // 扭曲力度
        m_Mat.SetFloat("_Distortion", vortexDistortion);
        m_Mat.SetFloat("_Form", m_Form);
        Graphics.Blit(sourceTexture, destTexture, m_Mat);
    }

}
