/*
 * Handles a click on a findable object. It ignores the click unless its sprite is fully opaque,
 * passes the find to MiniGameFind by type, plays a sound and enables its TweenAlpha. Because of
 * the opacity check, a block counts again only if its alpha is back at 1.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class MiniGameFindBlock : MonoBehaviour {

    public MiniGameFind script;

    public TweenAlpha ta;
    
    public MiniGameFindBlockType type;

    UISprite sprite;

    public void ClickObj() {
        // The sprite is fetched on every click, so it need not be set up in advance.
        sprite = GetComponent<UISprite>();
        if (sprite.alpha < 1) {
            return;
        }


        print("game : " + gameObject.name);

        switch (type) {
            case MiniGameFindBlockType.Bird:
                script.mBird();
                break;
            case MiniGameFindBlockType.Girl:
                script.mGirl();
                break;
            case MiniGameFindBlockType.Label:
                script.mLabel();
                break;
            case MiniGameFindBlockType.Mask:
                script.mMask();
                break;
            case MiniGameFindBlockType.Poison:
                script.mPoison();
                break;
            case MiniGameFindBlockType.Shoes:
                script.mShoes();
                break;
            case MiniGameFindBlockType.Toy:
                script.mToy();
                break;
            case MiniGameFindBlockType.Bug:
                // A bug block is hidden at once, so a second click is ignored even before the
                // tween starts.
                sprite.alpha = 0;
                script.mBug();
                break;
            case MiniGameFindBlockType.Air:
                script.mAir();
                break;

        }

        EffectSoundManager.instance.PlaySound(EffectSound.MiniGameBlockTouch);
        ta.enabled = true;
    }
}
