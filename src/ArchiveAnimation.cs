/*
 * Swings the object's z rotation between maxAng and minAng, with speed building up toward the
 * midpoint and decaying after it. Starting at maxAng, it speeds up by accele per second until the
 * midpoint and slows down afterward. When it reaches the far end, or its speed falls to zero, it
 * snaps to that end, stops and reverses. Nothing moves while the two angles are equal or accele is
 * zero.
 */
using UnityEngine;


public class ArchiveAnimation : MonoBehaviour
{
    public float minAng;
    public float maxAng;

    private float currentAng;
    
    private float speed;
    public float accele;
    private bool reverse;

	private bool isStart;
	
    public void FixedUpdate()
    {
        if (this.minAng != this.maxAng && this.accele != 0)
        {
          
            if(!this.isStart)
            {
				this.currentAng = this.maxAng;
				this.isStart = !this.isStart;
            }

            if (!this.reverse)
            {
                // Inside FixedUpdate, Time.deltaTime returns the fixed timestep.
                this.currentAng -= speed * Time.deltaTime;

                if (this.currentAng <= (this.maxAng + this.minAng) / 2)
                {
                    this.speed -= this.accele * Time.deltaTime;
                    if (this.currentAng <= this.minAng || this.speed <= 0)
                    {
                        this.currentAng = minAng;
                        this.speed = 0;
                        this.reverse = !this.reverse;
                    }
                }
                else
                {
                    this.speed += this.accele * Time.deltaTime;
                }
            }
            else
            {
                this.currentAng += speed * Time.deltaTime;

                // On the way back the midpoint test is mirrored: below the midpoint the swing is
                // still speeding up.
                if (this.currentAng <= (this.maxAng + this.minAng) / 2)
                {
                    this.speed += this.accele * Time.deltaTime;
                }
                else
                {
                    this.speed -= this.accele * Time.deltaTime;
                    if (this.currentAng >= this.maxAng || this.speed <= 0)
                    {
                        this.currentAng = maxAng;
                        this.speed = 0;
                        this.reverse = !this.reverse;
                    }
                }
            }
            this.transform.localEulerAngles = new Vector3(0, 0, this.currentAng);
        }
    }
}
