/*
 * Wraps a caller-supplied readiness check and show action, so one placement can be queried and
 * triggered without knowing the provider; CreateStub is never ready and shows nothing.
 */
using System;

namespace Assets.Scripts.Ads
{
    public class AdPlacement
    {
        private readonly Func<bool> _isReady;
        private readonly Action _show;

        public AdPlacement(Func<bool> isReady, Action show)
        {
            _isReady = isReady;
            _show = show;
        }

        public static AdPlacement CreateStub()
        {
            return new AdPlacement(() => false, () => { });
        }

        public bool IsReady()
        {
            return _isReady();
        }

        public void Show()
        {
            _show();
            // Music stops after the show delegate runs, even for the stub.
            Assets.Scripts.Behaviour.AudioPlayer.Instance.StopMusic();
        }
    }
}
