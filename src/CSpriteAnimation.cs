using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// sprite battler's animation control
/// </summary>
public class CSpriteAnimation : MonoBehaviour
{
    // sprite renderer
    private SpriteRenderer spriterenderer;
    // list of animations
    private Dictionary<int, List<Sprite>> animdic = new Dictionary<int, List<Sprite>>();
    // list of interval between sprites
    private Dictionary<int, int> intvdic = new Dictionary<int, int>();

    // sprite list
    private List<Sprite> anim;
    // start time
    private float timeSinceStart;
    // animation id
    private int aid;
    // interval of frame(60 = one second)
    private int interval;

    // previous keyframe
    private int prevkeyframe;
    // curernt sprite index
    private int index;
    // animation loop count
    private int cloop;

    /// <summary>
    /// initializer
    /// </summary>
    /// <param name="keyframe_interval">interval between frame of 60 base</param>
    public void init(int keyframe_interval) {
        this.spriterenderer = this.GetComponent<SpriteRenderer>();
        // -2 means no play has happened yet, and OnUpdate does nothing.
        this.prevkeyframe = -2;
        this.index = 0;
        this.cloop = 0;
        this.interval = keyframe_interval;
    }

	/// <summary>
    /// animation
    /// </summary>
    /// <param name="animid">animation id</param>
    /// <param name="animationsprite">animation</param>
    /// <param name="keyframe_interval">frame interval</param>
    public void pushback_sprite(int animid, List<Sprite> animationsprite, int keyframe_interval=-1) {
        if (keyframe_interval < 0) {
            keyframe_interval = this.interval;
        }
        // Add throws on a duplicate animid; the sprite list is copied.
        this.animdic.Add(animid, new List<Sprite>(animationsprite));
        this.intvdic.Add(animid, keyframe_interval);
    }

    /// <summary>
    /// play animation
    /// </summary>
    /// <param name="animid">animation id</param>
    /// <param name="start_index">if specified,reverse start</param>
    public void play(int animid, int start_index = -1) {
        int size;
        if( null != this.anim ) {
            size = this.anim.Count;
        }
        else{
            size = 0;
        }

        // An unknown id leaves the current animation as it is.
        if( !this.animdic.ContainsKey(animid) ) {
            return;
        }
        this.aid = animid;
        this.anim = this.animdic[animid];
        // An explicit start index or a new sprite count restarts timing, and -1 makes the next
        // OnUpdate only record the keyframe.
        if (start_index != -1) {
            this.timeSinceStart = Time.timeSinceLevelLoad;
            this.index = start_index;
            this.prevkeyframe = -1;
        }
        else if (size != this.anim.Count) {
            this.timeSinceStart = Time.timeSinceLevelLoad;
            this.index = 0;
            this.prevkeyframe = -1;
        }
        if (prevkeyframe == -2) {
            prevkeyframe = -1;
        }
        this.interval = this.intvdic[animid];
        this.spriterenderer.sprite = this.anim[this.index];
        this.cloop = 0;
    }

    /// <summary>
    /// Use this for initialization
    /// </summary>
    void Start()
	{	
	}
	
	/// <summary>
    /// unity event
    /// </summary>
	void Update() {
		
	}

    /// <summary>
    /// Called once per frame
    /// </summary>
    public void OnUpdate() {
        if (this.prevkeyframe == -2) {
            return;
        }
        // 60 hz keyframe
        float diff = (Time.timeSinceLevelLoad - this.timeSinceStart);
        // For example, 0.5 s at interval 10 gives sincestart 30 and keyframe 3.
        int sincestart = (int)(diff * 60);
        int keyframe = sincestart / this.interval;
        // Advances exactly one sprite per keyframe change, even if several keyframes passed.
        if (this.prevkeyframe == -1 || this.prevkeyframe == keyframe) {
            this.prevkeyframe = keyframe;
            return;
        }

        this.index++;
        // The animation list must not be empty.
        this.index %= this.anim.Count;
        if( this.index == 0 ) {
            // The loop count wraps to 0 instead of overflowing.
            if( this.cloop == int.MaxValue ) {
                this.cloop = 0;
            }
            else{
                this.cloop++;
            }
        }
        this.spriterenderer.sprite = this.anim[this.index];

        this.prevkeyframe = keyframe;
    }

    /// <summary>
    /// current sprite index
    /// </summary>
    public int sprite_index()
    {
        return this.index;
    }

    /// <summary>
    /// sprite animation count
    /// </summary>
    public int sprite_count()
    {
        return this.anim.Count;
    }

    /// <summary>
    /// animation loop count
    /// </summary>
    public int loop_count()
    {
        return this.cloop;
    }

    public int animid() {
        return this.aid;
    }
}
