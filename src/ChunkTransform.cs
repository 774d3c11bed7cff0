/*
 * Animates a transform from height y0 back to its starting position, taking longer the larger its
 * local x plus z; the caller passes elapsed time to update.
 */
using UnityEngine;

public class ChunkTransform   
{
	public float chunkScalar = 0.0125f;
	public Transform Target;
	public float time0;
	public Vector3 startPos;
	public Vector3 endPos;
	bool m_done = false;

	//--------------------------------------------------------------
	public ChunkTransform (Transform t, float y0)
	{
		Target = t;
		if(Target)
		{
			// Local x 20 and z 20 give 40 * 0.0125 = 0.5 seconds; the floor of 1/60 keeps the
			// division in update off zero or negative values.
			float offset = Target.transform.localPosition.z + Target.transform.localPosition.x;
			time0 = offset * chunkScalar;	

			if (time0 < 1.0f / 60.0f) 
			{
				time0 = 1.0f / 60.0f;
			}

			startPos = Target.position;
			endPos = startPos;
			endPos.y = y0;
		}
	}
	
	//--------------------------------------------------------------
	public void update(float time)
	{
		if(!m_done)
		{
			float scalar = time/time0;
			
			if(scalar > 1.0f)
			{
				scalar = 1.0f;
			}

			if(Target)
			{
				// Lerp runs from endPos to startPos, so at time 0 the target sits at y0 and rises
				// back to its start.
				Target.transform.position = Vector3.Lerp(endPos, startPos, scalar);
			}
			if(scalar >= 1.0f)
			{
				m_done = true;
			}
		}
	}
}
