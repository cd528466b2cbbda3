/*
 * Animates one object's scale and position from Update: each public method sets a flag and a start
 * time. Timing uses Time.realtimeSinceStartup, so the animations keep running while the board
 * holds timeScale at 0. Fibonacci sets cc and cd before it calls Translate.
 */
using UnityEngine;


public class SelectObjects : MonoBehaviour
{

    float startAnimTime, start_trs_time;
    bool startAnimation, canAnimate, translate;

    float highscore_time, text_time, tile_time;
    bool high_score, text_anim, high_score_tile;

    /// <summary>
    /// cc is the start and cd the end of the slide tween; the caller sets both.
    /// </summary>
    public Vector3 cd, cc;

    public AnimationCurve anim_high;

    // Use this for initialization
    void Awake()
    {
        canAnimate = true;
        startAnimation = false;
        anim_high = new AnimationCurve();
        // The keys alternate between 0.1 and 0.12 across one unit of time, giving two pulses.
        anim_high.AddKey(0f, 0.1f);
        anim_high.AddKey(0.25f, 0.12f);
        anim_high.AddKey(0.5f, 0.1f);
        anim_high.AddKey(0.75f, 0.12f);
        anim_high.AddKey(1f, 0.1f);
    }


    // Update is called once per frame
    void Update()
    {
        if (startAnimation)
        {
            // Lerp clamps t at 1, so after 1/3 s the scale is exactly 0.35 and the flag clears.
            transform.localScale = Vector3.Lerp(Vector3.zero, 0.35f * Vector3.one, (Time.realtimeSinceStartup - startAnimTime) * 3f);
            if (transform.localScale.x == 0.35f)
            {
                startAnimation = false;
            }
        }

        if (translate)
        {
            // t reaches 1 after 1/9 s; the position then equals cd and the tween stops.
            transform.position = Vector3.Lerp(cc, cd, (Time.realtimeSinceStartup - start_trs_time) * 9);
            if (transform.position == cd)
            {
                translate = false;
            }
        }

        if (high_score)
        {
            // Dividing by 2 stretches the curve over 2 seconds.
            transform.localScale = Vector3.one * anim_high.Evaluate((Time.realtimeSinceStartup - highscore_time) / 2);
            if (Time.realtimeSinceStartup - highscore_time > 2)
            {
                high_score = false;
            }
        }

        if (text_anim)
        {
            float time = Time.realtimeSinceStartup - text_time;
            // t grows with the square of elapsed time and reaches 1 at 0.25 s.
            transform.localScale = Vector3.Lerp(Vector3.one * 0.3f, 0.35f * Vector3.one, time * time * 16f);
            if (transform.localScale.x == 0.35f)
            {
                text_anim = false;
            }
        }

        if (high_score_tile)
        {
            // 3.5 lifts the curve's range of 0.1 to 0.12 to 0.35 to 0.42, around the tile's normal
            // 0.35 scale.
            transform.localScale = Vector3.one * anim_high.Evaluate((Time.realtimeSinceStartup - tile_time) / 2) * 3.5f;
            if (transform.localScale.x == 0.35f)
            {
                high_score_tile = false;
            }
        }
    }
    //*********************************************************************

    public void SelectAnimation()
    {
        if (canAnimate)
        {
            startAnimTime = Time.realtimeSinceStartup;
            startAnimation = true;
        }
    }


    public void Translate()
    {
        translate = true;
        start_trs_time = Time.realtimeSinceStartup;
    }


    public void highscore()
    {
        high_score = true;
        highscore_time = Time.realtimeSinceStartup;
    }


    public void text_animation()
    {
        text_anim = true;
        text_time = Time.realtimeSinceStartup;
    }


    public void tile()
    {
        high_score_tile = true;
        tile_time = Time.realtimeSinceStartup;
    }
}
