using System;
using Xunit;
using Zalrotor.RF.RSA.DSPLWrapper;
using Zalrotor.RF.RSA.Shared;

namespace DralaDex.Tests
{
    public class DsplWrapperTests
    {
        static DoubleArray D(params double[] v)
        {
            var a = new DoubleArray { Count = v.Length };
            for (int i = 0; i < v.Length; i++) a[i] = v[i];
            return a;
        }

        [Fact]
        public void SplineArrayFormFollowsANaturalCubic()
        {
            // y = x^3 on 0..3: natural end conditions (y'' = 0) differ from x^3 near the ends,
            // but the knots stay exact and the middle is close to the cubic.
            using (var s = new Spline())
            {
                var outY = new DoubleArray();
                Assert.Equal(0, s.Interpolate(D(0, 1, 2, 3), D(0, 1, 8, 27), D(0, 1, 1.5, 3), outY));
                Assert.Equal(4, outY.Count);
                Assert.Equal(1, outY[1], 9);
                Assert.Equal(27, outY[3], 9);
                // hand solution of the tridiagonal system: m1 = 4.8, m2 = 16.8 -> S(1.5) = 3.15
                Assert.Equal(3.15, outY[2], 9);
            }
        }

        [Fact]
        public void SplineSinglePointAndFloatFormsAgree()
        {
            using (var s = new Spline())
            {
                Assert.Equal(0, s.Interpolate(D(0, 1, 2), D(0, 1, 0), 0.5, out double y));
                var fx = new FloatArray { Count = 3 }; var fy = new FloatArray { Count = 3 };
                for (int i = 0; i < 3; i++) { fx[i] = i; fy[i] = i == 1 ? 1 : 0; }
                Assert.Equal(0, s.Interpolate(fx, fy, 0.5f, out float yf));
                Assert.Equal(0.6875, y, 9);
                Assert.Equal((float)y, yf, 5);
            }
        }

        [Fact]
        public void SplineRefusesUnusableInput()
        {
            using (var s = new Spline())
            {
                Assert.NotEqual(0, s.Interpolate(D(0), D(1), D(0.5), new DoubleArray()));
                Assert.NotEqual(0, s.Interpolate(D(0, 2, 1), D(0, 1, 2), D(0.5), new DoubleArray()));
            }
        }

        [Fact]
        public void CubicHermiteKeepsLinesAndKnots()
        {
            using (var h = new CubicHermiteInterpolation())
            {
                var outY = new DoubleArray();
                Assert.Equal(0, h.Interpolate(D(0, 1, 2, 4), D(1, 3, 5, 9), D(0.5, 2, 3), outY));
                Assert.Equal(2, outY[0], 9);
                Assert.Equal(5, outY[1], 9);
                Assert.Equal(7, outY[2], 9);
            }
        }

        [Fact]
        public void CubicHermiteMonotoneFlagStopsOvershoot()
        {
            using (var h = new CubicHermiteInterpolation())
            {
                var x = D(0, 1, 2, 3); var y = D(0, 0, 1, 1); var t = D(2.5);
                var plain = new DoubleArray(); var mono = new DoubleArray();
                Assert.Equal(0, h.Interpolate(x, y, t, plain));
                Assert.Equal(0, h.Interpolate(x, y, t, mono, true));
                Assert.True(plain[0] > 1);
                Assert.InRange(mono[0], 0, 1);
            }
        }

        [Fact]
        public void SpectrumIsMadeAndReleasedWithEachWindow()
        {
            foreach (DsplWindowType w in Enum.GetValues(typeof(DsplWindowType)))
            {
                var s = new Spectrum(1024, w, 0.5f);
                s.Dispose();
                s.Dispose();
            }
            using (new Spectrum(256)) { }
            using (new Spectrum(256, DsplWindowType.WindowHann)) { }
            Assert.ThrowsAny<Exception>(() => new Spectrum(0, DsplWindowType.WindowHann));
        }
    }
}
