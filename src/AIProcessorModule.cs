/*
 * Marker type that implements IModule with no members, so it carries no state or logic.
 */
using ServiceRegister;

namespace CYVITIX.AIProcessor.Contract;

public class AIProcessorModule : IModule;
