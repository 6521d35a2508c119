using System;
using System.IO;
using UnityEngine;
using Boo.Lang;

namespace Core
{
	[Serializable]
	public sealed partial class CacheCleaner
	{
		[NonSerialized]
		static CacheCleaner _instance;
		
		public CacheCleaner()
		{
			try{
			// Only builds whose name starts with "GB" delete their stored tiled map files and any
			// matching ".txt" files. Any error is logged, so the constructor itself never throws.
			if (GameVersion.Name.StartsWith("GB"))
			{
				DirectoryInfo di = new DirectoryInfo(Application.persistentDataPath);
								
				FileInfo[] files = di.GetFiles("tiledmap_compress*");
							
				for(int i = 0; i < files.Length; i++)
				{
					string txt_name = files[i].FullName+".txt";
					if(File.Exists(txt_name))
					{
						Debug.Log("deleting "+txt_name);
						File.Delete(txt_name);	// falls txt
					}
					
					Debug.Log("deleting "+files[i].FullName);
					files[i].Delete();
				}
			}
			}
			catch(Exception e)
			{
				Debug.LogError(e);	
			}
		}
	}
	
	[Serializable]
	public sealed class MotionModel
	{
		private float start_height_;
		private float end_height_;
		private float start_velocity_;
		private float acceleration_;
		private float duration_;
		private float apex_time_;
		private float elapsed_time_;
		private float delay_ = 0;
		private float current_height_;
		private ICallable callback_;
		private int state_;
		private int phase_ = 0;
		private float last_value_ = 0;
		private float damping_ = 0;
		
		public MotionModel(float velocity, float acceleration, float height)
		{
			elapsed_time_ = 0;
			start_height_ = height;
			acceleration_ = acceleration;
			start_velocity_ = velocity;
			end_height_ = 0;
			current_height_ = start_height_;
			// Time to the apex is v/a; the square root adds the fall time from the apex, e.g. v =
			// 10, a = 10, h = 0 gives 1 + 1 = 2.
			duration_ = velocity / acceleration;
			apex_time_ = duration_;
			duration_ += Mathf.Sqrt(start_velocity_ * start_velocity_ / (acceleration_ * acceleration_) + 2 * start_height_ / acceleration_);
			phase_ = 0;
			state_ = 0;
		}
		
		public MotionModel(float velocity, float duration, float height, bool by_duration)
		{
			start_height_ = height;
			start_velocity_ = velocity;
			duration_ = duration;
			// The acceleration is picked so the height gets back to 0 at the given duration, e.g.
			// h = 0, v = 10, d = 2 gives a = 10.
			acceleration_ = 2 * height / (duration * duration) + 2 * velocity / duration;
			end_height_ = 0;
			current_height_ = height;
			apex_time_ = start_velocity_ / acceleration_;
			phase_ = 0;
			state_ = 0;
		}
		
		public MotionModel(float duration, float height)
		{
			elapsed_time_ = 0;
			start_height_ = 0;
			duration_ = duration;
			// Rising from 0 to the height in the given duration from rest: a = 2h/d², e.g. h = 8,
			// d = 2 gives 4.
			acceleration_ = 2 * height / (duration_ * duration_);
			phase_ = 0;
			state_ = 0;
			end_height_ = height;
			current_height_ = 0;
		}

		/// <summary>
		/// Waits this many frames before the motion starts.
		/// </summary>
		public void __n084fed08b978af4d7d196a74(int frame)
		{
			delay_ = frame * Time.frameStep;
		}

		public void SetCallback(ICallable callback)
		{
			callback_ = callback;
		}

		public void __nef6cbd2161eaea7943ce8693(ICallable callback)
		{
			SetCallback(callback);
		}

		/// <summary>
		/// How fast the height dies out: each second takes this share of it away (0 keeps it).
		/// </summary>
		public void SetDamping(float damping)
		{
			damping_ = damping;
		}

		public void __nab897fbdedfa502b2d839b6a(float damping)
		{
			SetDamping(damping);
		}

		/// <summary>
		/// Starts the motion from another height.
		/// </summary>
		public void __ne52d9c508c502347344d8c07(float height)
		{
			start_height_ = height;
			current_height_ = height;
		}

		public float GetDuration()
		{
			return duration_;
		}

		public float __n8f11b05da785e43e713d0377()
		{
			return GetDuration();
		}

		public void __n68aa2e2ee5dff96e3355e6c7(float dt)
		{
			Update(dt);
		}

		public float __n4d7b3ef7300acf70c892d832()
		{
			return GetHeight();
		}

		public bool __n2f0fd1e89b8de1d57292742e()
		{
			return IsFinished();
		}

		/// <summary>
		/// Moves the motion on by dt seconds (the delay first). A throw flies up and falls back to 0;
		/// the rising form speeds up from rest to its height. At the end it holds its end height
		/// and calls its callable once, with the motion's state (1, ended).
		/// </summary>
		public void Update(float dt)
		{
			if (state_ != 0)
				return;
			if (delay_ > 0)
			{
				delay_ -= dt;
				if (delay_ > 0)
					return;
				dt = -delay_;
				delay_ = 0;
			}
			elapsed_time_ += dt;
			last_value_ = current_height_;
			float t = elapsed_time_;
			phase_ = t < apex_time_ ? 0 : 1;
			if (end_height_ > start_height_)
				current_height_ = acceleration_ * t * t / 2;
			else
				current_height_ = start_height_ + start_velocity_ * t - acceleration_ * t * t / 2;
			if (damping_ > 0)
				current_height_ *= Mathf.Max(0f, 1f - damping_ * t);
			if (!(t < duration_))
			{
				current_height_ = end_height_;
				state_ = 1;
				if (callback_ != null)
					callback_.Call(new object[] { state_ });
			}
		}

		public float GetHeight()
		{
			return current_height_;
		}

		public bool IsFinished()
		{
			return state_ != 0;
		}

		/// <summary>
		/// The height the motion ends at.
		/// </summary>
		public float GetEndHeight()
		{
			return end_height_;
		}
	}
	
	[Serializable]
	public sealed class NullSettings
	{
		public NullSettings()
		{
		}

		/// <summary>
		/// A server value (a number of any type, or its text) as an int; a fraction is rounded.
		/// </summary>
		public static int ToInt(object value)
		{
			return Convert.ToInt32(value, System.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// A server value as an int, or the fallback when there is none.
		/// </summary>
		public static int ToInt(object value, int fallback)
		{
			return value == null ? fallback : ToInt(value);
		}

		public static long ToLong(object value)
		{
			return Convert.ToInt64(value, System.Globalization.CultureInfo.InvariantCulture);
		}

		public static int ParseInt(string text)
		{
			return ToInt(text.Trim());
		}

		public static float ParseFloat(string text)
		{
			return ToFloat(text.Trim());
		}

		public static bool ParseBool(string text)
		{
			return ToBool(text.Trim());
		}

		/// <summary>
		/// Whether a server flag is there and set.
		/// </summary>
		public static bool IsSet(object value)
		{
			return value != null && ToBool(value);
		}

		public static void LogScreen(string name)
		{
			if (name != null)
				Debug.Log("screen " + name);
		}

		public static void Apply(string name)
		{
			LogScreen(name);
		}

		/// <summary>
		/// Leaves the named screen.
		/// </summary>
		public static void cqp()
		{
			LogScreen(null);
		}

		public static void cqo()
		{
			LogScreen(null);
		}

		public static float ToFloat(object value)
		{
			return Convert.ToSingle(value, System.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// A server value as a float, or the fallback when there is none.
		/// </summary>
		public static float ToFloat(object value, float fallback)
		{
			return value == null ? fallback : ToFloat(value);
		}

		/// <summary>
		/// A server value (true/false, a number or their text) as a bool.
		/// </summary>
		public static bool ToBool(object value)
		{
			string text = value as string;
			if (text != null && !bool.TryParse(text, out _))
				return ToInt(text) != 0;
			return Convert.ToBoolean(value, System.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// A server list of numbers, whatever its collection type, as an int array.
		/// </summary>
		public static int[] ToIntArray(object value)
		{
			if (value is int[])
				return (int[])value;
			System.Collections.Generic.List<int> values = new System.Collections.Generic.List<int>();
			foreach (object item in (System.Collections.IEnumerable)value)
				values.Add(ToInt(item));
			return values.ToArray();
		}
	}
}
