using UnityEngine;


/// <summary>
/// Moves the object linearly to a target over a given time. Callers use y growing downward, and the
/// world y stored here is negated.
/// </summary>
public class CGameObjectMove : MonoBehaviour
{
    // start time
    private float stime = -1.0f;

    // gx,gy : destination world position
    public float gx;
    public float gy;
    // cx,cy : start world position
    public float cx;
    public float cy;
    // nx,ny : now world position
    public float nx;
    public float ny;

    // required time to go destination
    private float apptime;

    private float prevdiff = -1;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// start to move
    /// </summary>
    /// <param name="x">destination world position</param>
    /// <param name="y">destination world position</param>
    /// <param name="approach_time">required time to destination</param>
    public void moveto(float x, float y, float approach_time)
    {
        this.gx = x;
        // The caller's y is flipped into world y; y() and y_dest() flip it back.
        this.gy = -y;
        this.cx = this.transform.position.x;
        this.cy = this.transform.position.y;
        this.nx = this.cx;
        this.ny = this.cy;
        this.apptime = approach_time;
        // Backdating the start by one frame lets the first OnUpdate already advance a frame's
        // worth.
        this.stime = Time.timeSinceLevelLoad - Time.deltaTime;
    }

    /// <summary>
    /// on update for moving to destination
    /// nextframe value is incorrect,if does not execute this method
    /// </summary>
    public void OnUpdate()
    {
        // OnUpdate must be called by the owner each frame, since Update is empty.
        if (!this.on_the_move()) {
            return;
        }

        // delta time
        float dtime = Time.timeSinceLevelLoad - stime;
        // Stores the elapsed time so on_the_move_nextframe can estimate the next frame's step.
        this.prevdiff = dtime;

        // at last,to destination directly
        if (this.apptime <= dtime) {
            // A negative stime marks the object as not moving.
            this.stime = -1.0f;
            this.transform.position = new Vector3(this.gx, this.gy);
            this.nx = this.gx;
            this.ny = this.gy;
            this.cx = this.gx;
            this.cy = this.gy;
            return;
        }

        // moving to destination
        this.transform.position = Vector3.Lerp(new Vector3(this.cx, this.cy), new Vector3(this.gx, this.gy),
            dtime / this.apptime);
        this.nx = this.transform.position.x;
        this.ny = this.transform.position.y;
    }

    /// <summary>
    /// set position
    /// </summary>
    /// <param name="x">destination world position</param>
    /// <param name="y">destination world position</param>
    public void set_pos(float x, float y)
    {
        this.transform.position = new Vector3(x, -y);
        this.cx = x;
        this.cy = -y;
        this.nx = this.cx;
        this.ny = this.cy;
        this.gx = this.cx;
        this.gy = this.cy;
    }

    /// <summary>
    /// now position
    /// </summary>
    public float x()
    {
        return this.nx;
    }

    /// <summary>
    /// now position
    /// </summary>
    public float y()
    {
        return -this.ny;
    }

    /// <summary>
    /// destination position
    /// </summary>
    public float x_dest()
    {
        return this.gx;
    }

    /// <summary>
    /// destination position
    /// </summary>
    public float y_dest()
    {
        return -this.gy;
    }

    /// <summary>
    /// on the move state
    /// </summary>
    public bool on_the_move()
    {
        return 0 <= this.stime;
    }

    /// <summary>
    /// on the move
    /// </summary>
    public bool on_the_move_nextframe()
    {
        float dtime = Time.timeSinceLevelLoad - stime;
        if (this.prevdiff < 0) {
            return this.on_the_move();
        }
        else{
            // Predicts the next elapsed time as now plus the last step. For example, with apptime
            // 0.5, dtime 0.45 and prevdiff 0.40, the prediction is 0.50, so it returns false.
            return this.apptime <= (dtime + (dtime - this.prevdiff)) ? false : true;
        }
    }

}
