/*
 * Moves and then rotates a block reference in successive AutoCAD drags. Jig calls Editor.Drag in a
 * loop, and mCurJigFactorNumber, shared by Jig, Sampler and Update, selects the step. With 1, a
 * point is sampled and set as Position; with 2, an angle is sampled around the current Position
 * and set as Rotation.
 */
using System;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using System.Runtime.CompilerServices;
using Document = Autodesk.AutoCAD.ApplicationServices.Document;

namespace ObtaTor
{
	public partial class BlockMovingRotating : EntityJig
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override bool Update()
			{
			switch (this.mCurJigFactorNumber)
			{
				case 1:
					(Entity as BlockReference).Position = currentPoint;
					break;
				case 2:
					(Entity as BlockReference).Rotation = currentRotateAngle;
					break;
				default:
					return false;
			}

			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override SamplerStatus Sampler(JigPrompts prompts)
			{
			switch (this.mCurJigFactorNumber)
			{
				case 1:
					JigPromptPointOptions jigPromptPointOption = new JigPromptPointOptions("请输入基体中心点坐标");
					PromptPointResult jigPromptPointResult = prompts.AcquirePoint(jigPromptPointOption);

					// Cancel ends the drag, and a point equal to the last sample returns NoChange
					// so Update is skipped.
					if (jigPromptPointResult.Status == PromptStatus.Cancel)
						return SamplerStatus.Cancel;

					if (jigPromptPointResult.Value.Equals(currentPoint))
						return SamplerStatus.NoChange;
					currentPoint = jigPromptPointResult.Value;

					return SamplerStatus.OK;
				case 2:
					JigPromptAngleOptions jigPromptAnlge_Common_Steel = new JigPromptAngleOptions("请输入角度");

					jigPromptAnlge_Common_Steel.UseBasePoint = true;
					// The angle's rubber band starts at the block's current Position, which the
					// point step placed.
					jigPromptAnlge_Common_Steel.BasePoint = (this.Entity as BlockReference).Position;

					PromptDoubleResult jigPromptDoubleResult_Common_Steel = prompts.AcquireAngle(jigPromptAnlge_Common_Steel);
					if (jigPromptDoubleResult_Common_Steel.Status == PromptStatus.Cancel)
						return SamplerStatus.Cancel;
					// Equals on a double is exact, so any change in the sampled angle, however
					// small, counts as new.
					if (currentRotateAngle.Equals(jigPromptDoubleResult_Common_Steel.Value))
						return SamplerStatus.NoChange;
					currentRotateAngle = jigPromptDoubleResult_Common_Steel.Value;

					return SamplerStatus.OK;
				default:
					return SamplerStatus.OK;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Jig(BlockReference ent)
			{
			try
			{
				Document doc = Application.DocumentManager.MdiActiveDocument;
				Editor ed = doc.Editor;
				BlockMovingRotating jig = new BlockMovingRotating(ent);
				PromptResult pr;
				int previousFactorNumber;
				// Each drag runs one step, then the factor number advances. The loop stops after
				// the drag that ran with factor 2.
				do
				{
					pr = ed.Drag(jig);
					// Stopping here skips the factor advance, so the block keeps what the last
					// Update gave it and the method returns false.
					if (pr.Status == PromptStatus.Cancel || pr.Status == PromptStatus.Error || pr.Status == PromptStatus.Keyword)
					{
						break;
					}

					previousFactorNumber = jig.mCurJigFactorNumber;
					jig.mCurJigFactorNumber = previousFactorNumber + 1;
				}
				while (previousFactorNumber < 2);

				// True only when the last drag that ran ended with OK.
				return pr.Status == PromptStatus.OK;
			}
			catch
			{
				// Any exception inside the drag loop yields false instead of reaching the caller.
				return false;
			}
		}
	}
}
