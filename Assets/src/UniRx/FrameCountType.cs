/*
 * Names three frame timing points, Update, FixedUpdate and end of frame, with implicit values 0, 1
 * and 2.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using UnityEngine;
using UnityDebug = UnityEngine.Debug;

namespace UniRx
{
    public enum FrameCountType
    {
        Update,
        FixedUpdate,
        EndOfFrame
    }
}
