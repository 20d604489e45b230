/*
 * Builds a flat ring mesh in the XZ plane tracing a rounded rectangle. Width and height are first
 * shrunk by the corner diameter. MakeRoundedRectangleVertices then runs twice to interleave two
 * outlines, even indices on one radius and odd on the other, each made of four quarter arcs. A
 * duplicated pair closes the loop. V runs along the outline and is rescaled to a whole number of
 * repeats.
 */
using System;
using UnityEngine;

public class FootprintMeshGenerator
{
    public static Mesh MakeFootprintMesh(float width, float height, float radius, float lineWidth, int cornerCount, float uvDensity)
    {
        // The outlines sit half a line width either side of radius; radius 1.5 and width 0.75 give
        // 1.125 and 1.875.
        var halfLineWidth = lineWidth * 0.5f;
        var outterRadius = radius - halfLineWidth;
        var innerRadius = radius + halfLineWidth;
        var pairVertsCount = (cornerCount * 4 + 1) * 2; // 四个角各cornerCount对，加一对闭环
        var segmentCount = cornerCount * 4;

        // Leaves only the straight lengths: width 6 with radius 1.5 leaves 3, and the arcs add the
        // radius back per side.
        width -= radius * 2;
        height -= radius * 2;

        // Clamped to 0.1 so a footprint smaller than its corners keeps the corners in order.
        if (width < 0.1f) width = 0.1f;
        if (height < 0.1f) height = 0.1f;

        var vertices = new Vector3[pairVertsCount];  // 交错的内外圆
        var uvs = new Vector2[pairVertsCount];
        var triangles = new int[segmentCount * 2 * 3]; // 每四个点两个三角形

        MakeRoundedRectangleVertices(vertices, 0, 2, width, height, innerRadius, cornerCount);
        MakeRoundedRectangleVertices(vertices, 1, 2, width, height, outterRadius, cornerCount);

        //闭环
        vertices[vertices.Length - 2] = vertices[0];
        vertices[vertices.Length - 1] = vertices[1];

        // Segment i joins pair i to pair i+1 with triangles (2i, 2i+1, 2i+2) and (2i+1, 2i+3,
        // 2i+2); cornerCount 6 gives 24 segments.
        for (int i = 0; i < segmentCount; i++)
        {
            int trangle = i * 6;
            int quad = i * 2;

            triangles[trangle] = quad;
            triangles[trangle + 1] = quad + 1;
            triangles[trangle + 2] = quad + 2;

            trangle += 3;

            triangles[trangle] = quad + 1;
            triangles[trangle + 1] = quad + 3;
            triangles[trangle + 2] = quad + 2;
        }

        //UV计算
        float arcLength = (float)(Math.PI * 0.5 * ((outterRadius + innerRadius) * 0.5f)) / (cornerCount - 1); //每个弧段的周长
        float offset = 0;

        // Each corner adds cornerCount-1 arc steps, since the loop adds one extra and removes it.
        // The straight side follows: width after even corners, height after odd.
        for (int i = 0; i < 4; ++i)
        {
            for (int j = 0; j < cornerCount; ++j)
            {
                int uv = (i * cornerCount + j) * 2;
                uvs[uv].x = 0f;
                uvs[uv].y = offset;
                uvs[uv + 1].x = 1f;
                uvs[uv + 1].y = offset;
                offset += arcLength;
            }
            offset -= arcLength;
            offset += (i & 1) == 0 ? width : height;
        }

        uvs[uvs.Length - 2].x = 0f;
        uvs[uvs.Length - 2].y = offset;
        uvs[uvs.Length - 1].x = 1f;
        uvs[uvs.Length - 1].y = offset;

        // For example, a length of 20.4 at density 0.3 gives 6.12, rounded to 6, so V ends at
        // exactly 6.
        float uvScale = Mathf.Round(offset * uvDensity) / offset;  // 指定uv更整数
        for (int i = 0; i < uvs.Length; ++i)
        {
            uvs[i].y *= uvScale;
        }

        //创建Mesh
        var mesh = new Mesh();
        mesh.vertices = vertices;
        mesh.uv = uvs;
        mesh.triangles = triangles;

        return mesh;
    }

    /// <summary>
    /// 圆角矩形顶点,默认为下，左，上，右的缠绕顺序。四个角度圆弧插值，每两个圆弧之间计算一对顶点（内部与外部）
    /// </summary>
    /// <param name="dst">顶点组</param>
    /// <param name="dstIndex">目标起点下标</param>
    /// <param name="stride">间隔，一对的话便是2</param>
    /// <param name="width">矩形宽度</param>
    /// <param name="height">深度</param>
    /// <param name="cornerRadius">圆半径</param>
    /// <param name="cornerCount">插值数</param>
    private static void MakeRoundedRectangleVertices(Vector3[] dst, int dstIndex, int stride, float width, float height, float cornerRadius, int cornerCount)
    {
        width /= 2;
        height /= 2;

        var corners = new Vector3[]
        {
            new Vector3(width, 0, height),
            new Vector3(-width, 0, height),
            new Vector3(-width, 0, -height),
            new Vector3(width, 0, -height)
        };

        var startAngle = 0f;
        var angle = (float)(Math.PI * 0.5);

        for (int i = 0; i < 4; ++i)
        {
            MakeArcVertices(dst, dstIndex, stride, cornerRadius, corners[i], startAngle, startAngle + angle, cornerCount);
            startAngle += angle;
            dstIndex += cornerCount * stride;
        }
    }

    /// <summary>
    /// 根据角度插值算出点
    /// </summary>
    /// <param name="dst">顶点组</param>
    /// <param name="dstIndex">目标起点下标</param>
    /// <param name="stride">间隔</param>
    /// <param name="radius">半径</param>
    /// <param name="center">目标原点</param>
    /// <param name="startAngle">开始选择角度</param>
    /// <param name="endAngle">结束角度</param>
    /// <param name="count">段数</param>
    private static void MakeArcVertices(Vector3[] dst, int dstIndex, int stride, float radius, Vector3 center, float startAngle, float endAngle, int count)
    {
        var angle = startAngle;
        // Points include both arc ends, so count-1 steps; count 6 over a quarter turn steps 18
        // degrees.
        var step = (endAngle - startAngle) / (count - 1);

        for (int i = 0; i < count; ++i)
        {
            // Sin goes into z, so angles run from +x toward +z through corners +x+z, -x+z, -x-z,
            // +x-z.
            var x = Mathf.Cos(angle) * radius;
            var y = Mathf.Sin(angle) * radius;

            dst[dstIndex] = center + new Vector3(x, 0, y);

            angle += step;
            dstIndex += stride;
        }
    }
}
