/*
 * A one-shot timer that, each time it elapses, sends the latest rover GGA sentence as ASCII
 * through Kommunikation.KorrekturSocket and then restarts itself. After each send it clears
 * Connector.Daten.Korrektur and sets the processing state back to WaitingForGGA. AddTimer must run
 * first, since StopTimer and StartTimer use aTimer directly; RemoveTimer detaches the handler and
 * disposes the timer. The handler runs on a thread-pool thread.
 */
using System;
using System.Text;
using System.Timers;
using System.Threading;
using System.Net.Sockets;

namespace obmeno.Korrekturdatendienst
{
  public class GGA_Timer_1
  {
    System.Timers.Timer aTimer;
    private Gga_Send_delegate_1 m_Gga_Send_delegate;
    public Gga_Send_delegate_1 Gga_SendDelegate { get => m_Gga_Send_delegate; set => m_Gga_Send_delegate = value; }
    private int milliSeconds = 1000;

    public GGA_Timer_1(int mSecs)
    {
      milliSeconds = mSecs;
    }

    public void AddTimer()
    {
      aTimer = new System.Timers.Timer(milliSeconds);
      aTimer.Elapsed += new ElapsedEventHandler(GgaWaitTimeElasped);
      aTimer.Interval = milliSeconds;
      // With AutoReset off the timer fires once per Start; the repetition comes from ResetTimer at
      // the end of the handler, so each interval counts from after the send.
      aTimer.AutoReset = false;
      aTimer.Enabled = true;
      aTimer.Start();
    }

    // Timerを終了させる
    public void RemoveTimer()
    {
      if (aTimer != null)
      {
        aTimer.Elapsed -= new ElapsedEventHandler(GgaWaitTimeElasped);
        aTimer.Stop();
        aTimer.Close();
        aTimer.Dispose();
        aTimer = null;
      }
    }

    // Timerを一時的に止める
    public void StopTimer()
    {
      aTimer.Stop();
    }

    // 一時的に止めていたTimerを再開する
    public void StartTimer()
    {
      aTimer.Start();
    }

    /// <summary>
    /// Stop followed by Start restarts the countdown at the full interval; any exception, for
    /// example after RemoveTimer has set aTimer to null, is caught and ignored.
    /// </summary>
    public void ResetTimer()
    {
      try
      {
        aTimer.Stop();
        aTimer.Start();
      }
      catch (Exception re)
      {
      }
    }

    private void GgaWaitTimeElasped(object source, ElapsedEventArgs e)
    {
      if (Connector.Daten.ParameterListe.Loggen)
        Util.LoggerNTRIP("*** GGAWaitTimeElasped");

      Byte[] sendBytes = Encoding.ASCII.GetBytes(Connector.Daten.GGAvonRover);

      try
      {
        if (Connector.Daten.ParameterListe.Loggen)
          Util.LoggerNTRIP("NTRIP GGA senden: " + Connector.Daten.GGAvonRover);

        // A failed send is only logged, and the timer is still reset, so the next attempt follows
        // one interval later.
        Kommunikation.KorrekturSocket.Send(sendBytes);
      }
      catch (Exception e0)
      {
        String msg = e0.Message;
        Util.LoggerNTRIP("NTRIP exception " + msg);
      }
      this.ResetTimer();
      Kommunikation.lastGGAvonRover = Connector.Daten.GGAvonRover;

      Connector.Daten.Korrektur = null;
      Util.ProcessingState = Kommunikation.eProcessingState.WaitingForGGA;
    }
  }
}
