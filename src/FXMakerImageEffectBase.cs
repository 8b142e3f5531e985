/*
 * Base for camera image effects. Start turns the component off when image effects or the assigned
 * shader aren't supported; the material is built from the shader on first use and destroyed on
 * disable.
 */
using UnityEngine;

[RequireComponent (typeof (Camera))]
[AddComponentMenu ("")]
public class FXMakerImageEffectBase : MonoBehaviour {
	public Shader shader = null;

	private Material m_Material;

	protected void Start () 
	{
		// Disable the image effect if the shader can't
		// run on the users graphics card
		if (!SystemInfo.supportsImageEffects) {
            enabled = false;
			return;
		}
		
		if (!shader || !shader.isSupported) {
            enabled = false;
		}
	}

    protected Material material 
	{
		get {
			// Built again on the next access after OnDisable has destroyed it.
			if (m_Material == null) {
                m_Material = new Material(shader);
				m_Material.hideFlags = HideFlags.HideAndDontSave;
			}	
			return m_Material;
		}
	}

    protected void OnDisable() 
	{
		if( m_Material ) {
			DestroyImmediate( m_Material );
		}
	}
}
