// Stand-in for the terminal's WAV player (_Sound.Sound, the Windows CE sound call behind it).
// The test machine has no speaker: Play only counts, so a run can see that the sound was asked
// for.
namespace _Sound
{
    public class Sound
    {
        public int PlayCount;

        public Sound(string fileName)
        {
        }

        public void Play()
        {
            PlayCount++;
        }
    }
}
