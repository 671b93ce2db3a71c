/*
 * Holds the fill and line appearance of the piece drawn between two data points (cur and next) and
 * decides whether it takes part in a render pass. Back-pointers to the parent and series are
 * cleared and restored through IRebindable, and DetermineAppearance needs m_Series set, because it
 * reads the series' empty data point settings.
 */
namespace Xceed.Chart.Core
{
  using System.ComponentModel;

  using Xceed.Chart.Utilities;
  using Xceed.Chart.GraphicsCore;
  using Xceed.Chart.Standard;

  #region Segment Class
    [EditorBrowsable(EditorBrowsableState.Never)]
  internal class Segment : IRebindable
  {
    internal FillEffect m_FillEffect;
    internal LineProperties m_LineProps;

    internal IRebindableParent m_Parent;
    internal Series m_Series;

    /// <summary>
    /// Surface and line passes depend on the current fill and line settings; the text pass and any
    /// other pass never render.
    /// </summary>
    virtual public bool CanRender(SceneGL scene, RenderPass rp)
    {
      switch (rp)
      {
        case RenderPass.Surface:
          return scene.CanRenderFE(m_FillEffect);

        case RenderPass.Text:           
          return false;

        case RenderPass.Line:
          return m_LineProps.CanRender();
      }

      return false;
    }

    #region IRebindable Members

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearBackpointers()
    {
      m_Series = null;
      m_Parent = null;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void UpdateBackpointers(IRebindableParent parent)
    {
      m_Parent = parent;

      // The series is obtained from the parent through ConvertTo.
      m_Series = (Series)parent.ConvertTo(typeof(Series));
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void CreateNonSerializedObjects()
    {
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual IRebindableParent GetParent()
    {
      return m_Parent;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual void SetParent(IRebindableParent parent)
    {
      m_Parent = parent;
    }

    #endregion

    // ****************************
    // * Empty Datapoints Support *
    // ****************************

    #region Empty Datapoints Related Methods

    virtual public void DetermineAppearance(DataPoint cur, DataPoint next)
    {
      // If either end is empty, DifferentAppearance uses the series' empty-point fill and line
      // while Normal uses cur's; any other mode keeps the previous values.
      if (cur.m_bIsEmptyDP || next.m_bIsEmptyDP)
      {
        switch (m_Series.EmptyDataPointsAppearance.Mode)
        {
          case EmptyDataPointsAppearanceMode.DifferentAppearance:
            m_FillEffect = m_Series.EmptyDataPointsAppearance.m_FillEffect;
            m_LineProps = m_Series.EmptyDataPointsAppearance.m_LineProps;
            break;
          case EmptyDataPointsAppearanceMode.Normal:
            m_FillEffect = cur.m_FillEffect;
            m_LineProps = cur.m_LineProps;

            break;
        }
      }
      else
      {
        m_FillEffect = cur.m_FillEffect;
        m_LineProps = cur.m_LineProps;
      }
    }

    #endregion
  }
  #endregion
}
