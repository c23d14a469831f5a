// Stand-in for System.Speech (System.Speech.Synthesis), which Mono does not ship.
// Only the members Notifier and OptionsForm call; it speaks nothing.
namespace System.Speech.Synthesis
{
    public enum SynthesizerState
    {
        Ready
    }

    public enum PromptEmphasis
    {
        Moderate
    }

    public enum PromptRate
    {
        Slow
    }

    public class PromptStyle
    {
        public PromptEmphasis Emphasis { get; set; }
        public PromptRate Rate { get; set; }
    }

    public class PromptBuilder
    {
        public void StartStyle(PromptStyle style)
        {
        }

        public void EndStyle()
        {
        }

        public void StartSentence()
        {
        }

        public void EndSentence()
        {
        }

        public void AppendText(string textToSpeak)
        {
        }
    }

    public class Prompt
    {
    }

    public class SpeechSynthesizer
    {
        public SynthesizerState State
        {
            // State is fixed at Ready in this stub. The real synthesizer reports Speaking or
            // Paused while a prompt is under way.
            get { return SynthesizerState.Ready; }
        }

        public Prompt SpeakAsync(PromptBuilder promptBuilder)
        {
            // Nothing is spoken here and the builder's content is ignored. The real SpeakAsync
            // queues the prompt for speech and returns it at once.
            return new Prompt();
        }
    }
}
