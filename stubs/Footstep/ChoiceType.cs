// Stand-in for the footstep asset's ChoiceType: how the ground texture is picked from the terrain's splat weights.
public enum ChoiceType { PickBiggest, PickRandomWeighted }
