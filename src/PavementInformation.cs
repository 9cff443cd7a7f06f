using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Define.
/// </summary>
public class PavementInformation
{
    /// <summary>
    /// The both sprite.
    /// </summary>
    public List<Sprite> bothSprite;
    /// <summary>
    /// The rotation angle.
    /// </summary>
    public int rotationAngle;

    /// <summary>
    /// Initializes a new instance of the <see cref="PavementInformation"/> class.
    /// </summary>
    /// <param name="_rotationAngle">Rotation angle.</param>
    /// <param name="_bothSprite">Both sprite.</param>
    public PavementInformation(int _rotationAngle,List<Sprite> _bothSprite)
    {
        bothSprite = _bothSprite;
        rotationAngle = _rotationAngle;
    }
}
