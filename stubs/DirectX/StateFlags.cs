// Ersatz für Microsoft.DirectX.AudioVideoPlayback.StateFlags: Zustand eines Audio-Objekts.
using System;

namespace Microsoft.DirectX.AudioVideoPlayback
{
	public enum StateFlags
	{
		Stopped = 0,
		Paused = 1,
		Running = 2
	}
}
