using UnityEngine;
using UnityEngine.UI;

public class AlphaButtonClickMask : MonoBehaviour, ICanvasRaycastFilter {

	//re: check http://answers.unity3d.com/questions/734130/ugui-how-to-allow-clicks-in-source-image-but-not-1.html
	//if you want an workable example 

	protected Image _image;

	public void Start(){
		_image = this.GetComponent<Image>();
		Texture2D tex = _image.sprite.texture;
		bool errorTag = false;
		if (tex != null) {
			try	{
				tex.GetPixels32();
			}catch(UnityException unityExcep){
				//check the texture's readable status
				Debug.LogError(unityExcep.Message);
				errorTag = true;
			}
		}else{
			errorTag = true;
		}

		if (errorTag) {
			Debug.LogError("This script need an Image with a readbale Texture2D to work.");
		}
	}

	public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera) {
		Vector2 localPoint;
		RectTransformUtility.ScreenPointToLocalPointInRectangle(
			_image.rectTransform,
			sp,
			eventCamera,
			out localPoint);
		Vector2 localRate =  _image.rectTransform.pivot + new Vector2(localPoint.x/_image.rectTransform.rect.width, localPoint.y/_image.rectTransform.rect.height);
		Vector2 sprote_localPos = new Vector2 (_image.sprite.rect.x + localRate.x * _image.sprite.rect.width, _image.sprite.rect.y + localRate.y * _image.sprite.rect.height);
		sprote_localPos.x /= _image.sprite.texture.width;
		sprote_localPos.y /= _image.sprite.texture.height;
		return _image.sprite.texture.GetPixelBilinear(sprote_localPos.x, sprote_localPos.y).a > 0.1f;
	}

	//example
	// create an Iamge . 
	// import a Texture Immage ,set readbale ture and alpha ture ;
	// add Component AlphaButtonClickMask;
	// create an panel named as panel
	// create an Button,set Text empty,so that the bottom can be cliked by the script. add Component AlphaButtonClickMask;


}
