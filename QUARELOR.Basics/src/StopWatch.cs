using System;
using System.Timers;

namespace QUARELOR.Basics
{
	/// <summary> 
	/// StopWatch is a stopwatch class based on the System.Timers.Timer class.
	/// 
	/// Applications can measure a time span and accumulate elapsed time
	/// values in an internal tick counter. Preserving parent class methods,
	/// this class provides an elapsed event handling mechanism based on
	/// timers. 
	///
	/// The same restriction exists as with the Timer class.
	/// The handlers are responsible for using locks to protect their data
	/// possibly accessed by several threads at the same time.
	/// </summary>

	public class StopWatch : Timer
	{
		public DateTime elapTime
		{
			get
			{
			
				long	l_Ticks = getTotalTicks();

				// The tick total is shown as a DateTime counted from year one, so its time part
				// reads as the elapsed time while under one day.
				DateTime l_ElapTime = new DateTime(l_Ticks);

				return l_ElapTime;

			}
		}

		//----------------------------------------
		public string getElapTimeStrMin1()
		{
			string l_ms;
				
			// Rounds down to whole minutes but reports at least 1, e.g. 30 seconds gives "1" and
			// 150 seconds gives "2".
			long l_Duration =  this.getTotalTicks();

			if ( l_Duration < TimeSpan.TicksPerMinute )
			{
				l_Duration = TimeSpan.TicksPerMinute; 
			}

			l_Duration /= TimeSpan.TicksPerMinute;

			l_ms = System.Convert.ToString(l_Duration);   

			return l_ms;
		}

		/// <summary>
		/// Constructor setting the timer interval; elapsed ticks start at zero.
		/// </summary>
		/// <param name="p_Interval">timer interval in milliseconds</param>
		public StopWatch( double p_Interval )
		{
			Interval = p_Interval;
			m_startedTime = new System.DateTime(0);
			m_elapsedTicks = 0;
		}
		/// <summary>
		/// Overloaded constructor to pre-set the m_elapsedTicks member.
		/// Used when restoring a client's time span.
		/// </summary>
		/// <param name="p_Interval">timer interval in milliseconds</param>
		/// <param name="p_elapsedTicks">already elapsed ticks</param>
		public StopWatch( double p_Interval, long p_elapsedTicks )
		{
			Interval = p_Interval;
			m_startedTime = new System.DateTime(0);
			m_elapsedTicks = p_elapsedTicks;
		}

		/// <summary>
		/// Hides Timer.Start; calls through a Timer reference skip the time recording.
		/// </summary>
		public void Start( )
		{
			// Calling Start again while running restarts the current span and drops the time since
			// the previous start.
			m_startedTime = DateTime.UtcNow;
			base.Start();
		}

		public void Stop( )
		{
			base.Stop();
			// Adds the current span to the total; Stop without Start adds nothing, as the start
			// time is zero.
			m_elapsedTicks += this.getElapsedTicks();
			m_startedTime = new System.DateTime(0);
		}

		public void reset( )
		{
			m_elapsedTicks = 0;
			// Does not stop the timer; a running span starts again from now.
			m_startedTime = Enabled ? DateTime.UtcNow : new System.DateTime(0);
		}

		public long getElapsedTicks( )
		{
			long l_totalTicks, l_Time;

			l_Time = m_startedTime.Ticks ;

			// A start time of tick zero means not running.
			if(l_Time > 0)
			{
				l_totalTicks = DateTime.UtcNow.Ticks;
				l_totalTicks -= l_Time;
			}
			else
			{
				l_totalTicks = 0;
			}
			return l_totalTicks;
		}

		public long getTotalTicks()
		{
			long totalElapsedTicks = this.getElapsedTicks();
			totalElapsedTicks += this.m_elapsedTicks; 
			return totalElapsedTicks;
		}

		protected System.DateTime m_startedTime;
		protected long m_elapsedTicks;
	}

}
