/*
 * Drives an AutoCAD point drag of a block reference. Sampler reads the cursor point into
 * currentPoint and reports NoChange when it has not moved. Update then copies that point into
 * blockPosition and onto the jigged block's Position.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using System;
using System.Runtime.CompilerServices;

namespace BlockPositionJig
{
	internal partial class BlockPositionJigEntity : EntityJig
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override SamplerStatus Sampler(JigPrompts prompts)
			{
			JigPromptPointOptions options = new JigPromptPointOptions();
			options.UserInputControls = UserInputControls.Accept3dCoordinates | UserInputControls.NoZeroResponseAccepted | UserInputControls.NoNegativeResponseAccepted;
			options.Message = FeatureFlags.StringTable.GetString(1224);
			PromptPointResult result = prompts.AcquirePoint(options);
			if (result.Status != PromptStatus.OK)
			{
				return SamplerStatus.Cancel;
			}
			// Returning NoChange for an unmoved point lets AutoCAD skip Update and the redraw for
			// that sample.
			if (currentPoint == result.Value)
			{
				return SamplerStatus.NoChange;
			}
			currentPoint = result.Value;
			return SamplerStatus.OK;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override bool Update()
			{
			blockPosition = currentPoint;
			try
			{
				((BlockReference)Entity).Position = blockPosition;
			}
			catch (System.Exception)
			{
				// An exception while setting Position is reported to the drag as false rather than
				// propagated.
				return false;
			}
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Entity GetEntity()
			{
			return Entity;
		}
	}
}
