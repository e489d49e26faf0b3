/*
 * Drives a playback position across a time range for a WPF view. A dispatcher timer ticks on the
 * UI thread, and each tick measures real elapsed time with a stopwatch, scales it by PlayerRatio
 * and advances CurrentInstant. IsPlaying is the master switch: its change callback enables the
 * timer and starts or stops the stopwatch, while Play, Pause and the toggle only set it. Stopping
 * zeroes the stopwatch and the last-seen elapsed value together and rewinds to MinimumInstant, and
 * this also happens on its own once a tick reaches MaximumInstant. Commands wrap these operations
 * with predicates over IsPlaying and the position.
 */
using Almeto.Mvvm;
using System;
using System.Diagnostics;
using System.Windows.Threading;

namespace Almeto.Wpf.Player
{
    public class PlayerViewModel
        : PropertyNotificationObject
    {
        #region Constants
        public static readonly TimeSpan DefaultPlayerStepTimeSpan = TimeSpan.FromMilliseconds(100d);
        #endregion

        #region Fields
        private TimeSpan _currentInstant;
        private TimeSpan _minimumInstant;
        private TimeSpan _maximumInstant;
        private Boolean _isPlaying;
        private Boolean _isStoped;
        private Double _playerRatio;
        private DispatcherTimer _playerTimer;
        private Stopwatch _stopwatch;
        private TimeSpan _lastElapsed;
        #endregion

        #region Constructors
        /// <summary>
        /// Fields are written directly first, so nothing is raised before the commands and the
        /// timer exist; the bounds and defaults are assigned through properties only at the end.
        /// TimerTickInterval writes straight into the timer, so that assignment must stay after the
        /// timer is created. CurrentInstant starts at zero whatever minimumInstant is, so with a 5s
        /// minimum the player still reads as stopped, because zero is at or before the minimum.
        /// </summary>
        public PlayerViewModel(TimeSpan minimumInstant, TimeSpan maximumInstant, TimeSpan defaultStepForwardStep, TimeSpan defaultStepBackwardStep,
            Double defaultIncreasePlayerRatioAmount, Double defaultDecreasePlayerRatioAmount, TimeSpan defaultTimerTickInterval)
        {
            _currentInstant = TimeSpan.Zero;
            _minimumInstant = TimeSpan.Zero;
            _maximumInstant = TimeSpan.Zero;
            _isStoped = true;
            _playerRatio = 1.0d;
            _lastElapsed = TimeSpan.Zero;
            #region PlayCommand = new PropertyWatcherCommand(...);
            // Play is enabled only while paused and before the end, and the trailing selectors
            // name the same properties the predicate reads. With an empty 0 to 0 range it stays
            // disabled, because 0 < 0 is false.
            PlayCommand = new PropertyWatcherCommand<PlayerViewModel>(() => Play(),
                                                                      this,
                                                                      (player) => !player.IsPlaying
                                                                               && player.CurrentInstant < player.MaximumInstant,
                                                                      (player) => player.IsPlaying,
                                                                      (player) => player.CurrentInstant,
                                                                      (player) => player.MaximumInstant);
            #endregion

            #region PauseCommand = new PropertyWatcherCommand(...);
            PauseCommand = new PropertyWatcherCommand<PlayerViewModel>(() => Pause(),
                                                                       this,
                                                                       (player) => player.IsPlaying);
            #endregion

            #region StopCommand = new PropertyWatcherCommand(...);
            // Stop is enabled whenever the computed IsStoped is false, which means playing or
            // positioned after MinimumInstant. Its selectors cover every property that getter
            // reads.
            StopCommand = new PropertyWatcherCommand<PlayerViewModel>(() => Stop(),
                                                                      this,
                                                                      (player) => !player.IsStoped,
                                                                      (player) => player.IsPlaying,
                                                                      (player) => player.CurrentInstant,
                                                                      (player) => player.MinimumInstant);
            #endregion

            #region TogglePlayPauseCommand = new DelegateCommand(...);
            // Unlike Play, the toggle has no predicate. Toggling at MaximumInstant still starts
            // playback, and the first tick then finds the position at the end and rewinds to
            // MinimumInstant.
            TogglePlayPauseCommand = new DelegateCommand(() => TogglePlayPause());
            #endregion

            #region StepForwardCommand = new PropertyWatcherCommand(...);
            // Stepping is offered only while paused, and the step is not clamped. At 9.5s with a
            // 10s maximum, the default 1s step lands at 10.5s.
            StepForwardCommand = new PropertyWatcherCommand<PlayerViewModel, TimeSpan?>(
                                    (step) => StepForward(step),
                                    this,
                                    (player) => !player.IsPlaying
                                             && player.CurrentInstant < player.MaximumInstant,
                                    (player) => player.IsPlaying,
                                    (player) => player.CurrentInstant,
                                    (player) => player.MaximumInstant);
            #endregion

            #region StepBackwardCommand = new PropertyWatcherCommand(...);
            StepBackwardCommand = new PropertyWatcherCommand<PlayerViewModel, TimeSpan?>(
                                    (step) => StepBackward(step),
                                    this,
                                    (player) => !player.IsPlaying
                                             && player.CurrentInstant > player.MinimumInstant,
                                    (player) => player.IsPlaying,
                                    (player) => player.CurrentInstant,
                                    (player) => player.MinimumInstant);
            #endregion

            #region IncreasePlayerRatioCommand = new PropertyWatcherCommand(...);
            // Ratio changes are allowed while playing or paused, as long as the position is before
            // the end.
            IncreasePlayerRatioCommand = new PropertyWatcherCommand<PlayerViewModel, Double?>(
                                    (amount) => IncreasePlayerRatio(amount),
                                    this,
                                    (player) => player.CurrentInstant < player.MaximumInstant,
                                    (player) => player.IsPlaying,
                                    (player) => player.CurrentInstant,
                                    (player) => player.MaximumInstant);
            #endregion

            #region DecreasePlayerRatioCommand = new PropertyWatcherCommand(...);
            DecreasePlayerRatioCommand = new PropertyWatcherCommand<PlayerViewModel, Double?>(
                                    (amount) => DecreasePlayerRatio(amount),
                                    this,
                                    (player) => player.CurrentInstant < player.MaximumInstant,
                                    (player) => player.IsPlaying,
                                    (player) => player.CurrentInstant,
                                    (player) => player.MaximumInstant);
            #endregion

            #region PlayerTimer
            // The timer starts disabled, and OnIsPlayingChanged is the only code that enables it,
            // so ticks occur only while IsPlaying is true.
            _playerTimer = new DispatcherTimer();
            _playerTimer.IsEnabled = false;
            _playerTimer.Tick += OnPlayerTimerTick;
            #endregion

            #region Stopwatch
            _stopwatch = new Stopwatch();
            #endregion

            #region Init Data
            MinimumInstant = minimumInstant;
            MaximumInstant = maximumInstant;
            DefaultStepForwardStep = defaultStepForwardStep;
            DefaultStepBackwardStep = defaultStepBackwardStep;
            DefaultIncreasePlayerRatioAmount = defaultIncreasePlayerRatioAmount;
            DefaultDecreasePlayerRatioAmount = defaultDecreasePlayerRatioAmount;
            TimerTickInterval = defaultTimerTickInterval;
            #endregion
        }

        /// <summary>
        /// Uses 1s steps, 0.1 ratio increments and a 50ms tick. For example, two increases from
        /// ratio 1.0 give 1.2.
        /// </summary>
        public PlayerViewModel(TimeSpan minimumInstant, TimeSpan maximumInstant)
            : this(minimumInstant, maximumInstant,
                   TimeSpan.FromSeconds(1.0d), TimeSpan.FromSeconds(1.0d), 0.1d, 0.1d,
                   TimeSpan.FromMilliseconds(50))
        { }

        /// <summary>
        /// Both bounds are zero, so Play stays disabled until MaximumInstant is raised above
        /// CurrentInstant.
        /// </summary>
        public PlayerViewModel()
            : this(TimeSpan.Zero, TimeSpan.Zero)
        { }
        #endregion

        #region Properties

        #region Data

        #region CurrentInstant notification property
        public TimeSpan CurrentInstant
        {
            get { return _currentInstant; }
            set { PropertyNotifier.SetAndRaiseIfNecessary(ref _currentInstant, value); }
        }
        #endregion

        #region MinimumInstant notification property
        public TimeSpan MinimumInstant
        {
            get { return _minimumInstant; }
            set { PropertyNotifier.SetAndRaiseIfNecessary(ref _minimumInstant, value); }
        }
        #endregion

        #region MaximumInstant notification property

        public TimeSpan MaximumInstant
        {
            get { return _maximumInstant; }
            set { PropertyNotifier.SetAndRaiseIfNecessary(ref _maximumInstant, value); }
        }
        #endregion

        #endregion

        #region IsPlaying notification property
        public Boolean IsPlaying
        {
            get { return _isPlaying; }
            set { PropertyNotifier.SetAndRaiseIfNecessary(ref _isPlaying, value, OnIsPlayingChanged); }
        }

        /// <summary>
        /// IsStoped = false writes only the stored field, and reads still come from the computed
        /// getter. Stopwatch.Start after Stop resumes the accumulated total rather than restarting
        /// from zero, and _lastElapsed survives a pause, so the first tick after resuming counts
        /// only playing time. Paused at 3.00s elapsed and resumed, the next tick at 3.05s advances
        /// by 50ms times the ratio.
        /// </summary>
        protected void OnIsPlayingChanged(Boolean oldValue, Boolean newValue)
        {
            IsStoped = false;
            _playerTimer.IsEnabled = newValue;
            if (newValue)
                _stopwatch.Start();
            else
                _stopwatch.Stop();
        }
        #endregion

        #region IsStoped notification property
        /// <summary>
        /// Reads are worked out from the playing state and the position rather than from the stored
        /// field: stopped means not playing and at or before the start. Setting true while the player
        /// is not stopped first clears a stale stored field, so it always rewinds.
        /// </summary>
        public Boolean IsStoped
        {
            get { return !IsPlaying && CurrentInstant <= MinimumInstant; }
            set { if (value && !IsStoped) _isStoped = false; PropertyNotifier.SetAndRaiseIfNecessary(ref _isStoped, value, OnIsStopedChanged); }
        }

        /// <summary>
        /// Only the true transition does work. _lastElapsed and the stopwatch are zeroed together;
        /// resetting only the stopwatch would make the next tick's delta negative and move the
        /// position backward. Setting IsPlaying to false here also disables the timer through
        /// OnIsPlayingChanged.
        /// </summary>
        protected void OnIsStopedChanged(Boolean oldValue, Boolean newValue)
        {
            if (newValue)
            {
                _lastElapsed = TimeSpan.Zero;
                IsPlaying = false;
                CurrentInstant = MinimumInstant;
                _stopwatch.Reset();
            }
        }
        #endregion
        #endregion

        #region Commands

        #region Media Management

        public PropertyWatcherCommand<PlayerViewModel> PlayCommand { get; private set; }

        private void Play()
        {
            IsPlaying = true;
        }

        public PropertyWatcherCommand<PlayerViewModel> PauseCommand { get; private set; }

        private void Pause()
        {
            IsPlaying = false;
        }

        public PropertyWatcherCommand<PlayerViewModel> StopCommand { get; private set; }

        private void Stop()
        {
            IsStoped = true;
        }

        public DelegateCommand TogglePlayPauseCommand { get; private set; }

        private void TogglePlayPause()
        {
            if (IsPlaying)
                Pause();
            else
                Play();
        }
        #endregion

        #region Player control

        public TimeSpan DefaultStepForwardStep { get; set; }
        public PropertyWatcherCommand<PlayerViewModel, TimeSpan?> StepForwardCommand { get; private set; }

        private void StepForward(TimeSpan? step)
        {
            // A null parameter falls back to DefaultStepForwardStep as read at call time, so
            // changing the default affects later steps.
            CurrentInstant = CurrentInstant + step.GetValueOrDefault(DefaultStepForwardStep);
        }

        public TimeSpan DefaultStepBackwardStep { get; set; }
        public PropertyWatcherCommand<PlayerViewModel, TimeSpan?> StepBackwardCommand { get; private set; }

        private void StepBackward(TimeSpan? step)
        {
            // The result can fall below MinimumInstant, after which IsStoped reads true while
            // paused.
            CurrentInstant = CurrentInstant - step.GetValueOrDefault(DefaultStepBackwardStep);
        }

        public Double DefaultIncreasePlayerRatioAmount { get; set; }
        public PropertyWatcherCommand<PlayerViewModel, Double?> IncreasePlayerRatioCommand { get; private set; }

        private void IncreasePlayerRatio(Double? amount)
        {
            PlayerRatio = PlayerRatio + amount.GetValueOrDefault(DefaultIncreasePlayerRatioAmount);
        }

        public Double DefaultDecreasePlayerRatioAmount { get; set; }

        public PropertyWatcherCommand<PlayerViewModel, Double?> DecreasePlayerRatioCommand { get; private set; }

        private void DecreasePlayerRatio(Double? amount)
        {
            // Nothing bounds the ratio. Ten default decreases from 1.0 bring it to about zero,
            // where ticks barely advance, and further decreases make it negative, so ticks move
            // the position backward, a direction the end check never catches.
            PlayerRatio = PlayerRatio - amount.GetValueOrDefault(DefaultDecreasePlayerRatioAmount);
        }

        public Double PlayerRatio
        {
            get { return _playerRatio; }
            set { PropertyNotifier.SetAndRaiseIfNecessary(ref _playerRatio, value); }
        }

        /// <summary>
        /// Stored on the timer itself, with no backing field and no change notification.
        /// </summary>
        public TimeSpan TimerTickInterval
        {
            get { return _playerTimer.Interval; }
            set { _playerTimer.Interval = value; }
        }
        #endregion
        #endregion


        #region Event handlers

        /// <summary>
        /// Measures real time instead of counting ticks, since dispatcher ticks can arrive late. If
        /// elapsed goes from 1.00s to 1.07s with ratio 2.0, CurrentInstant advances 140ms. A tick
        /// that reaches or passes MaximumInstant sets IsStoped, and because the player is still
        /// playing, the setter treats this as a change. The position therefore rewinds to
        /// MinimumInstant instead of resting at the end.
        /// </summary>
        private void OnPlayerTimerTick(Object sender, EventArgs e)
        {
            var elapsed = _stopwatch.Elapsed;
            var deltaElapsed = elapsed - _lastElapsed;
            _lastElapsed = elapsed;
            CurrentInstant = CurrentInstant + TimeSpan.FromMilliseconds(deltaElapsed.TotalMilliseconds * PlayerRatio);
            if(CurrentInstant >= MaximumInstant)
                IsStoped = true;
        }
        #endregion
    }
}
