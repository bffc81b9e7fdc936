// Stand-in for the footstep asset's enum (beside its AdvFootstepSystem): on mixed terrain, use the most
// prevalent texture (Higher) or pick one at random weighted by the mix.
public enum ChoiceType { Higher, Random }
