// Stand-in for UnityEngine.ParticleSystem and its renderer: it plays for its duration and counts its particles; nothing is drawn.
using System;
using System.Collections.Immutable;

namespace UnityEngine
{
    public enum ParticleSystemShapeType { Cone, SphereShell }

    /// <summary>An effect that plays for its duration (until Stop when it loops) and gives off particles at its rate, each
    /// living its lifetime; the modules' properties keep their values.</summary>
    [RequireComponent(typeof(ParticleSystemRenderer))]
    public class ParticleSystem : Component
    {
        // What was given off: spans of time at a rate a second, and bursts. Immutable, so that a copy made by
        // Instantiate does not share what the original gives off later.
        ImmutableList<(float from, float to, float rate)> spans = ImmutableList<(float, float, float)>.Empty;
        ImmutableList<(float at, int count)> bursts = ImmutableList<(float, int)>.Empty;
        bool playing, loop = true;
        float startedAt, emittingSince, clearedAt = float.NegativeInfinity;
        float duration = 5, lifetime = 5, size = 1, rate = 10;
        Color color = Color.white;
        ParticleSystemShapeType shapeType;

        public MainModule main => new MainModule(this);
        public EmissionModule emission => new EmissionModule(this);
        public ShapeModule shape => new ShapeModule(this);
        public TextureSheetAnimationModule textureSheetAnimation => new TextureSheetAnimationModule(this);

        /// <summary>The old name of main.startColor.</summary>
        public Color startColor { get => color; set => color = value; }

        /// <summary>The old name of emission.rateOverTime.</summary>
        public float emissionRate { get => rate; set => SetRate(value); }

        /// <summary>True from Play for the duration, or until Stop when it loops.</summary>
        public bool isPlaying => playing && (loop || Time.time - startedAt < duration);

        /// <summary>The particles alive: those given off within the last lifetime and since the last Clear.</summary>
        public int particleCount
        {
            get
            {
                float now = Time.time, since = Math.Max(now - lifetime, clearedAt), count = 0;
                foreach (var (from, to, perSecond) in playing ? spans.Add((emittingSince, EmissionEnd, rate)) : spans)
                    count += perSecond * Math.Max(0, Math.Min(to, now) - Math.Max(from, since));
                foreach (var (at, n) in bursts)
                    if (at > now - lifetime) count += n;
                return (int)count;
            }
        }

        /// <summary>True while it plays or any particle it gave off is alive.</summary>
        public bool IsAlive() => isPlaying || particleCount > 0;

        float EmissionEnd => loop ? Time.time : Math.Min(Time.time, startedAt + duration);

        /// <summary>Starts giving off particles from the start of its duration; a system that is playing goes on.</summary>
        public void Play()
        {
            if (isPlaying) return;
            Stop();
            playing = true;
            emittingSince = Time.time;
            startedAt = Time.time;
        }

        /// <summary>Stops giving off particles; those given off live out their lifetime.</summary>
        public void Stop()
        {
            if (playing) Record();
            playing = false;
        }

        /// <summary>Removes the particles alive.</summary>
        public void Clear()
        {
            spans = spans.Clear();
            bursts = bursts.Clear();
            clearedAt = Time.time;
        }

        /// <summary>Gives off that many particles at once.</summary>
        public void Emit(int count) => bursts = bursts.RemoveAll(b => b.at <= Time.time - lifetime).Add((Time.time, count));

        /// <summary>Starts the effect again, giving off nothing until Play (the code only asks for its start).</summary>
        public void Simulate(float t)
        {
            Stop();
            Clear();
        }

        void SetRate(float value)
        {
            if (playing)
            {
                Record();
                emittingSince = Time.time;
            }
            rate = value;
        }

        /// <summary>Keeps what was given off since emittingSince at the present rate; drops what has died.</summary>
        void Record() => spans = spans.RemoveAll(s => s.to <= Time.time - lifetime).Add((emittingSince, EmissionEnd, rate));

        public struct MainModule
        {
            readonly ParticleSystem system;

            internal MainModule(ParticleSystem system) { this.system = system; }

            /// <summary>Seconds one play lasts.</summary>
            public float duration { get => system.duration; set => system.duration = value; }

            /// <summary>Whether it plays on after its duration, until Stop.</summary>
            public bool loop { get => system.loop; set => system.loop = value; }

            public Color startColor { get => system.color; set => system.color = value; }
            public float startSizeMultiplier { get => system.size; set => system.size = value; }

            /// <summary>Seconds each particle lives.</summary>
            public float startLifetimeMultiplier { get => system.lifetime; set => system.lifetime = value; }
        }

        public struct EmissionModule
        {
            readonly ParticleSystem system;

            internal EmissionModule(ParticleSystem system) { this.system = system; }

            /// <summary>Particles given off a second while it plays.</summary>
            public float rateOverTime { get => system.rate; set => system.SetRate(value); }
        }

        public struct ShapeModule
        {
            readonly ParticleSystem system;

            internal ShapeModule(ParticleSystem system) { this.system = system; }

            public ParticleSystemShapeType shapeType { get => system.shapeType; set => system.shapeType = value; }
        }

        public struct TextureSheetAnimationModule
        {
            readonly ParticleSystem system;

            internal TextureSheetAnimationModule(ParticleSystem system) { this.system = system; }

            /// <summary>The sprite of that frame; nothing is drawn.</summary>
            public void SetSprite(int index, Sprite sprite) { }
        }
    }

    /// <summary>Draws a particle system's particles; nothing is drawn, its materials are kept.</summary>
    public class ParticleSystemRenderer : Renderer { }
}
