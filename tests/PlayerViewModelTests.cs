/*
 * Drives PlayerViewModel through its commands and checks its CurrentInstant, IsPlaying, IsStoped
 * and PlayerRatio. Real-time playback is tested by pumping the WPF dispatcher with a
 * DispatcherFrame until playback ends or a timeout fires. The other tests run synchronously and
 * check state, the results of optional step arguments, and CanExecute and change notifications.
 */
using System;
using System.Diagnostics;
using System.Windows.Threading;
using Almeto.Wpf.Player;
using Xunit;

namespace Datalogger.Tests
{
    public class PlayerViewModelTests
    {
        private static readonly TimeSpan Ten = TimeSpan.FromSeconds(10);

        [Fact]
        public void Play_AdvancesByElapsedTimesRatioThenStopsAndRewindsAtTheEnd()
        {
            // A 300 ms range played at ratio 2 should finish after about 150 ms of real time, well
            // inside the 5 s timeout below.
            var player = new PlayerViewModel(TimeSpan.Zero, TimeSpan.FromMilliseconds(300));
            player.PlayerRatio = 2;
            var frame = new DispatcherFrame();
            var clock = new Stopwatch();
            var advances = 0;
            player.PropertyChanged += (s, e) =>
            {
                // Position checks run only while playing, because the final rewind also raises
                // CurrentInstant but is no longer tied to the clock.
                if (e.PropertyName == "CurrentInstant" && player.IsPlaying)
                {
                    // The test's clock started just before Play, so it runs slightly ahead.
                    var expected = TimeSpan.FromMilliseconds(clock.Elapsed.TotalMilliseconds * 2);
                    // The player may lag the test clock by up to 40 ms, but it may not run ahead
                    // of it.
                    Assert.InRange(player.CurrentInstant, expected - TimeSpan.FromMilliseconds(40), expected);
                    advances++;
                }
                if (e.PropertyName == "IsPlaying" && !player.IsPlaying)
                    frame.Continue = false;
            };
            // This guard ends the frame after 5 s, so a player that never stops fails the
            // assertions instead of hanging the run.
            var timeOut = new DispatcherTimer { Interval = TimeSpan.FromSeconds(5) };
            timeOut.Tick += (s, e) => frame.Continue = false;
            timeOut.Start();

            clock.Start();
            player.PlayCommand.Execute(null);
            // PushFrame pumps this thread's dispatcher until frame.Continue is cleared, either by
            // IsPlaying turning false or by the timeout.
            Dispatcher.PushFrame(frame);
            timeOut.Stop();

            // At least two positions are seen while playing, which shows progress came in steps
            // rather than one jump to the end.
            Assert.True(advances >= 2);
            Assert.False(player.IsPlaying);
            Assert.True(player.IsStoped);
            // On reaching the end, playback returns to MinimumInstant rather than staying at the
            // last position.
            Assert.Equal(player.MinimumInstant, player.CurrentInstant);
        }

        [Fact]
        public void PauseKeepsThePositionToggleSwitchesAndStopRewinds()
        {
            var player = new PlayerViewModel(TimeSpan.Zero, Ten);

            // The null argument takes the default step, so Stop becomes available only once the
            // position leaves the start.
            player.StepForwardCommand.Execute(null);
            Assert.True(player.StopCommand.CanExecute(null));
            player.StopCommand.Execute(null);
            Assert.Equal(TimeSpan.Zero, player.CurrentInstant);
            Assert.True(player.IsStoped);

            player.StepForwardCommand.Execute(TimeSpan.FromSeconds(2));
            player.TogglePlayPauseCommand.Execute(null);
            Assert.True(player.IsPlaying);
            player.TogglePlayPauseCommand.Execute(null);
            Assert.False(player.IsPlaying);
            player.PlayCommand.Execute(null);
            player.PauseCommand.Execute(null);
            Assert.False(player.IsPlaying);
            // Pause keeps the 2 s reached by stepping, while Stop below rewinds to zero.
            Assert.Equal(TimeSpan.FromSeconds(2), player.CurrentInstant);

            player.PlayCommand.Execute(null);
            player.StopCommand.Execute(null);
            Assert.False(player.IsPlaying);
            Assert.True(player.IsStoped);
            Assert.Equal(TimeSpan.Zero, player.CurrentInstant);
        }

        [Fact]
        public void StepsAndRatioChangesUseTheDefaultOrTheGivenAmount()
        {
            var player = new PlayerViewModel(TimeSpan.Zero, Ten);

            player.StepForwardCommand.Execute(null);
            player.StepForwardCommand.Execute(TimeSpan.FromMilliseconds(500));
            // The default forward step plus 500 ms gives 1500 ms, so the default step is 1 s;
            // going back 1 s and then 250 ms leaves 250 ms.
            Assert.Equal(TimeSpan.FromMilliseconds(1500), player.CurrentInstant);
            player.StepBackwardCommand.Execute(null);
            player.StepBackwardCommand.Execute(TimeSpan.FromMilliseconds(250));
            Assert.Equal(TimeSpan.FromMilliseconds(250), player.CurrentInstant);

            player.IncreasePlayerRatioCommand.Execute(null);
            player.IncreasePlayerRatioCommand.Execute(0.5);
            // Solving r + d + 0.5 = 1.6 and 1.6 - d - 1.0 = 0.5 gives a default step d of 0.1 from
            // a ratio of 1.0; nine-digit precision absorbs floating-point rounding.
            Assert.Equal(1.6, player.PlayerRatio, 9);
            player.DecreasePlayerRatioCommand.Execute(null);
            player.DecreasePlayerRatioCommand.Execute(1.0);
            Assert.Equal(0.5, player.PlayerRatio, 9);
        }

        [Fact]
        public void CommandsFollowTheStateAndAnnounceWatchedChanges()
        {
            var player = new PlayerViewModel(TimeSpan.Zero, Ten);
            var playChanges = 0;
            player.PlayCommand.CanExecuteChanged += (s, e) => playChanges++;
            var stopedChanges = 0;
            player.PropertyChanged += (s, e) => stopedChanges += e.PropertyName == "IsStoped" ? 1 : 0;

            // At the start position, StepBackward and Pause are disabled and Stop has nothing to
            // rewind.
            Assert.Equal(new[] { true, false, false, false, true, true, true },
                new[] { player.PlayCommand.CanExecute(null), player.PauseCommand.CanExecute(null), player.StopCommand.CanExecute(null),
                        player.StepBackwardCommand.CanExecute(null), player.StepForwardCommand.CanExecute(null),
                        player.IncreasePlayerRatioCommand.CanExecute(null), player.TogglePlayPauseCommand.CanExecute(null) });

            player.PlayCommand.Execute(null);
            Assert.Equal(1, playChanges);
            Assert.Equal(1, stopedChanges);
            // While playing, the step commands are disabled along with Play.
            Assert.Equal(new[] { false, true, true, false, false },
                new[] { player.PlayCommand.CanExecute(null), player.PauseCommand.CanExecute(null), player.StopCommand.CanExecute(null),
                        player.StepBackwardCommand.CanExecute(null), player.StepForwardCommand.CanExecute(null) });

            player.PauseCommand.Execute(null);
            player.PlayerRatio = 3;
            // Pausing and setting the ratio together raise Play's CanExecuteChanged only once
            // more.
            Assert.Equal(2, playChanges);
            // Stepping by the full 10 s reaches the end, which disables Play and enables
            // StepBackward.
            player.StepForwardCommand.Execute(Ten);
            Assert.Equal(3, playChanges);
            Assert.Equal(new[] { false, false, true },
                new[] { player.PlayCommand.CanExecute(null), player.DecreasePlayerRatioCommand.CanExecute(null), player.StepBackwardCommand.CanExecute(null) });
        }
    }
}
