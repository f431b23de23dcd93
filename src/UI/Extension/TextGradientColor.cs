/*
 * Replaces each character quad of a UGUI Text mesh with strips coloured by a Gradient, running top
 * to bottom or left to right. Each interior colour key splits the quad at the key's time into a
 * new strip with interpolated vertices. The first and last keys colour the quad's two start and
 * two end corners. Colours either replace the vertex colour or are multiplied into it. After all
 * the vertices are added, triangles are rebuilt from every three consecutive vertices.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace UI.Extension
{
	[AddComponentMenu("UI/字体进行渐变", 777), RequireComponent(typeof(UnityEngine.UI.Text))]
    public class TextGradientColor : BaseMeshEffect
    {
		public Gradient gradientColor = new Gradient();
		public bool isVertical = true;
		public bool isMultiplyTextColor = false;

		protected TextGradientColor()
		{

		}

		/// <summary>
		/// Used for the split points inside a quad. Position, UVs, normal and tangent are
		/// interpolated, and the colour comes from evaluating the gradient at t.
		/// </summary>
		private UIVertex LerpVertex(UIVertex from, UIVertex to, float t)
		{
			UIVertex result = default(UIVertex);
			result = new UIVertex();
			result.normal = Vector3.Lerp(from.normal, to.normal, t);
			result.position = Vector3.Lerp(from.position, to.position, t);
			result.tangent = Vector4.Lerp(from.tangent, to.tangent, t);
			result.uv0 = Vector2.Lerp(from.uv0, to.uv0, t);
			result.uv1 = Vector2.Lerp(from.uv1, to.uv1, t);
			result.color = gradientColor.Evaluate(t);
			if (isMultiplyTextColor)
			{
				Color color = Color.Lerp(from.color, to.color, t);
				result.color = TextGradientColor.MultiplyColor(color, gradientColor.Evaluate(t));
			}
			else
			{
				result.color = gradientColor.Evaluate(t);
			}
			return result;
		}

        public override void ModifyMesh(VertexHelper vh)
        {
			if (!IsActive())
			{
				return;
			}
			ApplyGradient(vh);
        }

        private void ApplyGradient(VertexHelper vh)
		{
			List<UIVertex> list = new List<UIVertex>(vh.currentVertCount);
			// The stream holds six vertices per quad, two triangles that share corners, so stream
			// positions 0, 1, 3 and 4 are the four distinct corners.
			vh.GetUIVertexStream(list);
			vh.Clear();
			int num = 6;
			for (int i = 0; i < list.Count; i += num)
			{
				UIVertex startA;
				UIVertex startB;
				UIVertex endA;
				UIVertex endB;
				// Vertical mode takes stream positions 0 and 1 as the start edge and 4 and 3 as
				// the end edge. Horizontal mode takes 0 and 4 as the start edge and 1 and 2 as the
				// end edge.
				if (isVertical)
				{
					startA = list[i];
					startB = list[i + 1];
					endA = list[i + 4];
					endB = list[i + 3];
				}
				else
				{
					startA = list[i];
					startB = list[i + 4];
					endA = list[i + 1];
					endB = list[i + 2];
				}


				{
					UIVertex midA;
					UIVertex midB;
					UIVertex baseA = startA;
					UIVertex baseB = startB;
					for (int j = 0; j < gradientColor.colorKeys.Length; j++)
					{
						GradientColorKey key = gradientColor.colorKeys[j];
						if (j == 0)
						{
							ApplyColor(ref startA, key.color);
							ApplyColor(ref startB, key.color);
							baseA = startA;
							baseB = startB;
						}
                        else if (j == gradientColor.colorKeys.Length - 1)
                        {
                            ApplyColor(ref endA, key.color);
                            ApplyColor(ref endB, key.color);
                            vh.AddVert(startA);
                            vh.AddVert(startB);
                            vh.AddVert(endB);
                            vh.AddVert(endB);
                            vh.AddVert(endA);
                            vh.AddVert(startA);
                        }
                        else
                        {
                            // Midpoints are interpolated from the original start edge
                            // (baseA/baseB), not from the previous midpoint, so key.time stays a
                            // fraction of the whole quad.
                            midB = LerpVertex(baseB, endB, key.time);
                            vh.AddVert(startA);
                            vh.AddVert(startB);
                            vh.AddVert(midB);
                            midA = LerpVertex(baseA, endA, key.time);
                            vh.AddVert(midB);
                            vh.AddVert(midA);
                            vh.AddVert(startA);
                            startA = midA;
                            startB = midB;
                        }
                    }
				}
			}
			// Each quad yields (keys - 1) strips of 6 vertices. With 3 keys that is 12 vertices,
			// or 4 triangles, per quad.
			int num2 = (gradientColor.colorKeys.Length - 1) * 2 * 3;
			for (int k = 0; k < vh.currentVertCount; k += num2)
			{
				for (int l = 0; l < num2; l += 3)
				{
					vh.AddTriangle(k + l, k + l + 1, k + l + 2);
				}
			}
		}

		public static Color32 MultiplyColor(Color32 first, Color32 second)
		{
			// A byte multiply scaled back by shifting right 8 bits. For example, 128 * 255 >> 8
			// gives 127, and 255 * 255 >> 8 gives 254.
			first.r = (byte)(first.r * second.r >> 8);
			first.g = (byte)(first.g * second.g >> 8);
			first.b = (byte)(first.b * second.b >> 8);
			first.a = (byte)(first.a * second.a >> 8);
			return first;
		}

		private UIVertex ApplyColor(ref UIVertex vertex, Color color)
		{
			if (isMultiplyTextColor)
			{
				vertex.color = TextGradientColor.MultiplyColor(vertex.color, color);
			}
			else
			{
				vertex.color = color;
			}
			return vertex;
		}
    }
}
