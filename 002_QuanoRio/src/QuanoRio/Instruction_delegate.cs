namespace QuanoRio
{
    // notwendig für Darstellung der Nutzeranweisung
    public delegate void Instruction_delegate(eInstruction Instruktion);
}
